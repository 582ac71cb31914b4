/*
 * Stores keyboard shortcuts in the player's settings and answers whether they are being pressed.
 * Lookup by action rebuilds the whole list from defaults and saves it when an action is missing.
 * Edits overwrite the stored entry's keys and save the settings. Press checks read Unity's
 * per-frame key state, so they give meaningful results only when called from frame updates.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;


public class ShortcutsService  {

  public static List<PlayerShortcut> GetShortcutList()
  {
    return PlayerModel.Instance.settings.shortcutList;
  }

  public static PlayerShortcut Get(ShortcutAction action)
  {
    // Linear scan; the first entry with a matching action wins if duplicates exist.
    foreach(PlayerShortcut shortcut in GetShortcutList())
    {
      if( shortcut.action == action )
      {
        return shortcut;
      }
    }

        //NOT Found : init the shortcuts
        initShortcuts();

        // This second pass runs after initShortcuts has replaced the list, which drops any custom
        // bindings. If the action is not among the defaults, null is returned.
        foreach (PlayerShortcut shortcut in GetShortcutList())
        {
            if (shortcut.action == action)
            {
                return shortcut;
            }
        }

    
    

    return null;
  }

  public static void SaveOrEditShortcut(PlayerShortcut shortcut)
  {
    // Get returns the stored object itself, so setting its keys changes the entry in the list. Get
    // can also reset the list to defaults before returning.
    PlayerShortcut shortcutFound = Get(shortcut.action);
    if( shortcutFound != null )
    {
      int index = PlayerModel.Instance.settings.shortcutList.IndexOf(shortcutFound);
      shortcutFound.key1 = shortcut.key1;
      shortcutFound.key2 = shortcut.key2;

      if( index != -1 )
      {
        PlayerModel.Instance.settings.shortcutList[index] = shortcutFound;  
      }
    }
    else
    {
        // Reached only when Get still found no entry after defaults were rebuilt, so the new
        // shortcut is appended as is.
        PlayerModel.Instance.settings.shortcutList.Add(shortcut);  
    }

    PlayerModel.Instance.settings.Save();
  }

  //return true if exist
  public static bool Exist(PlayerShortcut shortcut)
  {
    // Every saved entry is compared, including the one for the same action, so rebinding an action
    // to its current keys reports a clash.
    foreach( PlayerShortcut savedShortcut in GetShortcutList())
    {
      
      if( shortcut.key1 == savedShortcut.key1 )
      {
          // For a key1 in CTRL_KEYS the second key decides; any other shared key1 clashes whatever
          // key2 holds. For example, two single-key bindings on Keypad1 clash.
          if (Shortcut.CTRL_KEYS.Contains(shortcut.key1))
          {
            if (shortcut.key2 == savedShortcut.key2)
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
          // Here key1 differs, yet a CTRL_KEYS key1 still clashes when key2 matches, so the second
          // key alone can clash.
          if (shortcut.key2 == savedShortcut.key2)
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
    // For a two-key binding the outer test also passes while key1 is held, and the inner test then
    // decides. For example, with Shift held and A released this frame, both tests pass.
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
    /// Unlike the release check, this is true on every frame while all bound keys are held.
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

public static void initShortcuts()
  {


    // Builds a fresh list rather than merging, so all stored bindings are replaced.
    List<PlayerShortcut> result = new List<PlayerShortcut>();


		PlayerShortcut moveDownShortcut = new PlayerShortcut();
		moveDownShortcut.action = ShortcutAction.MOVE_DOWN;
		moveDownShortcut.key1 = KeyCode.DownArrow;
		result.Add(moveDownShortcut);

		PlayerShortcut moveTopShortcut = new PlayerShortcut();
		moveTopShortcut.action = ShortcutAction.MOVE_TOP;
		moveTopShortcut.key1 = KeyCode.UpArrow;
		result.Add(moveTopShortcut);

		PlayerShortcut moveLeftShortcut = new PlayerShortcut();
		moveLeftShortcut.action = ShortcutAction.MOVE_LEFT;
		moveLeftShortcut.key1 = KeyCode.LeftArrow;
		result.Add(moveLeftShortcut);

		PlayerShortcut moveRightShortcut = new PlayerShortcut();
		moveRightShortcut.action = ShortcutAction.MOVE_RIGHT;
		moveRightShortcut.key1 = KeyCode.RightArrow;
		result.Add(moveRightShortcut);

		PlayerShortcut spell1Shortcut = new PlayerShortcut();
		spell1Shortcut.action = ShortcutAction.SPELL_1;
		spell1Shortcut.key1 = KeyCode.LeftShift;
		spell1Shortcut.key2 = KeyCode.A;
		result.Add(spell1Shortcut);

		PlayerShortcut spell2Shortcut = new PlayerShortcut();
		spell2Shortcut.action = ShortcutAction.SPELL_2;
		spell2Shortcut.key1 = KeyCode.LeftShift;
		spell2Shortcut.key2 = KeyCode.Z;
		result.Add(spell2Shortcut);

		PlayerShortcut spell3Shortcut = new PlayerShortcut();
		spell3Shortcut.action = ShortcutAction.SPELL_3;
		spell3Shortcut.key1 = KeyCode.LeftShift;
		spell3Shortcut.key2 = KeyCode.E;
		result.Add(spell3Shortcut);

		  PlayerShortcut skill1Shortcut = new PlayerShortcut();
		  skill1Shortcut.action = ShortcutAction.SKILL_1;
		  skill1Shortcut.key1 = KeyCode.Keypad1;
		  result.Add(skill1Shortcut);

		  PlayerShortcut skill2Shortcut = new PlayerShortcut();
		  skill2Shortcut.action = ShortcutAction.SKILL_2;
		  skill2Shortcut.key1 = KeyCode.Keypad2;
		  result.Add(skill2Shortcut);

		PlayerShortcut skill3Shortcut = new PlayerShortcut();
		skill3Shortcut.action = ShortcutAction.SKILL_3;
		skill3Shortcut.key1 = KeyCode.Keypad3;
		result.Add(skill3Shortcut);

		  PlayerShortcut skill4Shortcut = new PlayerShortcut();
		  skill4Shortcut.action = ShortcutAction.SKILL_4;
		  skill4Shortcut.key1 = KeyCode.Keypad4;
		  result.Add(skill4Shortcut);

		  PlayerShortcut skill5Shortcut = new PlayerShortcut();
		  skill5Shortcut.action = ShortcutAction.SKILL_5;
		  skill5Shortcut.key1 = KeyCode.Keypad5;
		  result.Add(skill5Shortcut);

		PlayerShortcut skill6Shortcut = new PlayerShortcut();
		skill6Shortcut.action = ShortcutAction.SKILL_6;
		skill6Shortcut.key1 = KeyCode.Keypad6;
		result.Add(skill6Shortcut);

        PlayerShortcut cameraTopShortcut = new PlayerShortcut();
        cameraTopShortcut.action = ShortcutAction.CAMERA_TOP;
       // French system language gets Z and Q for camera up and left; CAMERA_DOWN and CAMERA_RIGHT
       // use S and D either way. With French, Z is both CAMERA_TOP and the second key of SPELL_2.
       if(Application.systemLanguage.Equals(SystemLanguage.French))
        {
            cameraTopShortcut.key1 = KeyCode.Z;
        }
       else
        {
            cameraTopShortcut.key1 = KeyCode.W;
        }
        result.Add(cameraTopShortcut);


        PlayerShortcut cameraLeftShortcut = new PlayerShortcut();
        cameraLeftShortcut.action = ShortcutAction.CAMERA_LEFT;
        if (Application.systemLanguage.Equals(SystemLanguage.French))
        {
            cameraLeftShortcut.key1 = KeyCode.Q;
        }
        else
        {
            cameraLeftShortcut.key1 = KeyCode.A;
        }
        result.Add(cameraLeftShortcut);


        PlayerShortcut cameraDownShortcut = new PlayerShortcut();
        cameraDownShortcut.action = ShortcutAction.CAMERA_DOWN;
        cameraDownShortcut.key1 = KeyCode.S;
        result.Add(cameraDownShortcut);

        PlayerShortcut cameraRightShortcut = new PlayerShortcut();
        cameraRightShortcut.action = ShortcutAction.CAMERA_RIGHT;
        cameraRightShortcut.key1 = KeyCode.D;
        result.Add(cameraRightShortcut);


		// Replacing the list and saving are what make Get's second pass find these entries.
		PlayerModel.Instance.settings.shortcutList = result;
		PlayerModel.Instance.settings.Save();
  }

 


}
