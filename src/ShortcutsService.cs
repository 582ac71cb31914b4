using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;


/// <summary>
/// Static helpers over the shortcut list stored in the player's settings; every change made here is
/// persisted with settings.Save().
/// </summary>
public class ShortcutsService  {

  public static List<PlayerShortcut> GetShortcutList()
  {
    return PlayerModel.Instance.settings.shortcutList;
  }

  /// <summary>
  /// Returns the first shortcut bound to the action. If none is found, the whole list is replaced
  /// with the defaults and searched again, so any custom bindings are lost. Returns null only when
  /// the defaults do not cover the action either.
  /// </summary>
  public static PlayerShortcut Get(ShortcutAction action)
  {
    foreach(PlayerShortcut shortcut in GetShortcutList())
    {
      if( shortcut.action == action )
      {
        return shortcut;
      }
    }

        //NOT Found : init the shortcuts
        initShortcuts();

        foreach (PlayerShortcut shortcut in GetShortcutList())
        {
            if (shortcut.action == action)
            {
                return shortcut;
            }
        }

    
    

    return null;
  }

  /// <summary>
  /// Adds or updates the binding for shortcut.action and then saves. An existing entry keeps its
  /// object and only takes the new key1 and key2, so other references to it see the change.
  /// </summary>
  public static void SaveOrEditShortcut(PlayerShortcut shortcut)
  {
    // Get may reset the list to the defaults before the lookup, so a first edit on an incomplete
    // list starts from the defaults.
    PlayerShortcut shortcutFound = Get(shortcut.action);
    if( shortcutFound != null )
    {
      int index = PlayerModel.Instance.settings.shortcutList.IndexOf(shortcutFound);
      shortcutFound.key1 = shortcut.key1;
      shortcutFound.key2 = shortcut.key2;

      // shortcutFound came from this same list, so the index is normally found. Writing it back
      // stores the same object again.
      if( index != -1 )
      {
        PlayerModel.Instance.settings.shortcutList[index] = shortcutFound;  
      }
    }
    else
    {
        PlayerModel.Instance.settings.shortcutList.Add(shortcut);  
    }

    PlayerModel.Instance.settings.Save();
  }

  //return true if exist
  public static bool Exist(PlayerShortcut shortcut)
  {
    foreach( PlayerShortcut temporaryShortcut in GetShortcutList())
    {
      
      if( shortcut.key1 == temporaryShortcut.key1 )
      {
          if (Shortcut.CTRL_KEYS.Contains(shortcut.key1))
          {
            if (shortcut.key2 == temporaryShortcut.key2)
            {
                return true;
            }
          }
          else 
          {
              return true;
          }
        
      }
      else if (Shortcut.CTRL_KEYS.Contains(shortcut.key1))
      {
          if (shortcut.key2 == temporaryShortcut.key2)
          {
              return true;
          }
      }
      
    }

    return false;
    
  }


  /// <summary>
  /// True only in the frame in which key1 is released. For two-key shortcuts, true in the frame in
  /// which one key is released while the other is still held or released in that same frame.
  /// </summary>
  public static bool doesShortcutPressedByPlayer(ShortcutAction shortcutAction)
  {
    PlayerShortcut shortcut = Get(shortcutAction);
    if(Input.GetKeyUp(shortcut.key1) || (shortcut.key2 != KeyCode.None && Input.GetKey(shortcut.key1)))
    {
        if( shortcut.key2 != KeyCode.None)
        {
            if(Input.GetKeyUp(shortcut.key2) || (Input.GetKeyUp(shortcut.key1) && Input.GetKey(shortcut.key2)))
            {
                return true;
            }
        }
        else
        {
          return true;
        }
    }
    return false;
  }


    /// <summary>
    /// Held-down form of the check above: true on every frame while key1 is held, and key2 too when
    /// one is set.
    /// </summary>
    public static bool doesShortcutPressedInContinueByPlayer(ShortcutAction shortcutAction)
    {
        PlayerShortcut shortcut = Get(shortcutAction);
        if (Input.GetKey(shortcut.key1))
        {
            if (shortcut.key2 != KeyCode.None)
            {
                if (Input.GetKey(shortcut.key2))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        return false;
    }

/// <summary>
/// Builds and saves the default bindings, overwriting the whole stored list. Single-key entries
/// keep key2 at its default value.
/// </summary>
public static void initShortcuts()
  {


    List<PlayerShortcut> result = new List<PlayerShortcut>();


		PlayerShortcut temporaryShortcut = new PlayerShortcut();
		temporaryShortcut.action = ShortcutAction.MOVE_DOWN;
		temporaryShortcut.key1 = KeyCode.DownArrow;
		result.Add(temporaryShortcut);

		PlayerShortcut temporaryShortcut2 = new PlayerShortcut();
		temporaryShortcut2.action = ShortcutAction.MOVE_TOP;
		temporaryShortcut2.key1 = KeyCode.UpArrow;
		result.Add(temporaryShortcut2);

		PlayerShortcut temporaryShortcut3 = new PlayerShortcut();
		temporaryShortcut3.action = ShortcutAction.MOVE_LEFT;
		temporaryShortcut3.key1 = KeyCode.LeftArrow;
		result.Add(temporaryShortcut3);

		PlayerShortcut temporaryShortcut4 = new PlayerShortcut();
		temporaryShortcut4.action = ShortcutAction.MOVE_RIGHT;
		temporaryShortcut4.key1 = KeyCode.RightArrow;
		result.Add(temporaryShortcut4);

		PlayerShortcut temporaryShortcut5 = new PlayerShortcut();
		temporaryShortcut5.action = ShortcutAction.SPELL_1;
		temporaryShortcut5.key1 = KeyCode.LeftShift;
		temporaryShortcut5.key2 = KeyCode.A;
		result.Add(temporaryShortcut5);

		PlayerShortcut temporaryShortcut6 = new PlayerShortcut();
		temporaryShortcut6.action = ShortcutAction.SPELL_2;
		temporaryShortcut6.key1 = KeyCode.LeftShift;
		temporaryShortcut6.key2 = KeyCode.Z;
		result.Add(temporaryShortcut6);

		PlayerShortcut temporaryShortcut7 = new PlayerShortcut();
		temporaryShortcut7.action = ShortcutAction.SPELL_3;
		temporaryShortcut7.key1 = KeyCode.LeftShift;
		temporaryShortcut7.key2 = KeyCode.E;
		result.Add(temporaryShortcut7);

		  PlayerShortcut temporaryShortcut8 = new PlayerShortcut();
		  temporaryShortcut8.action = ShortcutAction.SKILL_1;
		  temporaryShortcut8.key1 = KeyCode.Keypad1;
		  result.Add(temporaryShortcut8);

		  PlayerShortcut temporaryShortcut9 = new PlayerShortcut();
		  temporaryShortcut9.action = ShortcutAction.SKILL_2;
		  temporaryShortcut9.key1 = KeyCode.Keypad2;
		  result.Add(temporaryShortcut9);

		PlayerShortcut temporaryShortcut11 = new PlayerShortcut();
		temporaryShortcut11.action = ShortcutAction.SKILL_3;
		temporaryShortcut11.key1 = KeyCode.Keypad3;
		result.Add(temporaryShortcut11);

		  PlayerShortcut temporaryShortcut12 = new PlayerShortcut();
		  temporaryShortcut12.action = ShortcutAction.SKILL_4;
		  temporaryShortcut12.key1 = KeyCode.Keypad4;
		  result.Add(temporaryShortcut12);

		  PlayerShortcut temporaryShortcut13 = new PlayerShortcut();
		  temporaryShortcut13.action = ShortcutAction.SKILL_5;
		  temporaryShortcut13.key1 = KeyCode.Keypad5;
		  result.Add(temporaryShortcut13);

		PlayerShortcut temporaryShortcut14 = new PlayerShortcut();
		temporaryShortcut14.action = ShortcutAction.SKILL_6;
		temporaryShortcut14.key1 = KeyCode.Keypad6;
		result.Add(temporaryShortcut14);

        // On a French system language the camera keys use Z and Q in place of W and A, so the four
        // camera keys sit in the same places on the keyboard layout.
        PlayerShortcut temporaryShortcut17 = new PlayerShortcut();
        temporaryShortcut17.action = ShortcutAction.CAMERA_TOP;
       if(Application.systemLanguage.Equals(SystemLanguage.French))
        {
            temporaryShortcut17.key1 = KeyCode.Z;
        }
       else
        {
            temporaryShortcut17.key1 = KeyCode.W;
        }
        result.Add(temporaryShortcut17);


        PlayerShortcut temporaryShortcut18 = new PlayerShortcut();
        temporaryShortcut18.action = ShortcutAction.CAMERA_LEFT;
        if (Application.systemLanguage.Equals(SystemLanguage.French))
        {
            temporaryShortcut18.key1 = KeyCode.Q;
        }
        else
        {
            temporaryShortcut18.key1 = KeyCode.A;
        }
        result.Add(temporaryShortcut18);


        PlayerShortcut temporaryShortcut19 = new PlayerShortcut();
        temporaryShortcut19.action = ShortcutAction.CAMERA_DOWN;
        temporaryShortcut19.key1 = KeyCode.S;
        result.Add(temporaryShortcut19);

        PlayerShortcut temporaryShortcut20 = new PlayerShortcut();
        temporaryShortcut20.action = ShortcutAction.CAMERA_RIGHT;
        temporaryShortcut20.key1 = KeyCode.D;
        result.Add(temporaryShortcut20);


		PlayerModel.Instance.settings.shortcutList = result;
		PlayerModel.Instance.settings.Save();
  }

 


}
