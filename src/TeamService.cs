/*
 * Manages the player's warriors, split between an active team and a bench, together with their
 * equipment. Team positions 1 to 5 are slots, and position 0 marks an inactive warrior. Recruiting
 * adds at most one warrior per class, places it, refreshes the exploration UI and saves
 * everything. Equipping checks the item, frees slots that conflict with it, moves the item out of
 * the inventory and refreshes stats. Unequipping returns the item to the inventory.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TeamService  {

    public static List<Warrior> GetWarriorList()
    {
        return PlayerModel.Instance.team.warriorList;
    }

    public static List<Warrior> GetActiveWarriorList()
    {
        List<Warrior> results = new List<Warrior>();
        // Position 0 marks a warrior that is in the team but not active.
        foreach (Warrior warrior in PlayerModel.Instance.team.warriorList)
        {
            if (warrior.position != 0)
            {
                results.Add(warrior);
            }
        }

        // An empty result is only logged, and the empty list is still returned.
        if (results.Count == 0)
        {
            Debug.Log("ERROR : active warrior list is empty");
        }
        
        return results;
    }


    /// <summary>
    /// The shorter overloads default to level 1 and then 0 experience.
    /// </summary>
    public static Warrior recruteCharacter(int classeId, int position)
    {
        return recruteCharacter(classeId, position, 1);
    }
    
    public static Warrior recruteCharacter(int classeId, int position, int level)
    {
        return recruteCharacter(classeId, position, level, 0);
    }

    public static Warrior recruteCharacter(int classeId, int position, int level,int exp)
    {
        // Checks both team and bench, so a class can be recruited only once; on a clash nothing is
        // created and null is returned.
        if (doesTeamContainsChar(classeId))
        {
            Debug.LogError("Team ALREADY Contains Char !!!");
            return null;
        }
        Warrior warrior = new Warrior(classeId, level, position);
        warrior.RefreshStats();
        // Zero or negative experience leaves whatever the constructor set.
        if (exp > 0)
        {
            warrior.exp = exp;
        }
        // A full team or position -1 sends the new warrior to the bench, so -1 is the way to
        // recruit straight to the bench.
        if (!TeamService.isTeamFull() && position != -1)
        {
            //position verification anyway
            if (!TeamService.isPositionFree(warrior.position))
            {
                // A taken slot is replaced by a random free one, so the requested position is not
                // guaranteed.
                warrior.position = TeamService.getAFreePosition();
            }
            PlayerModel.Instance.team.warriorList.Add(warrior);
        }
        else
        {
            PlayerModel.Instance.bench.warriorList.Add(warrior);
        }

        //Reload skills bar
        if (PlayerModel.Instance.exploMain != null)
        {
            PlayerModel.Instance.exploMain.skillsBar.GetComponent<SkillsBar>().loadSkillsBar();
            PlayerModel.Instance.exploMain.skillsBarDetailedForGamePad.GetComponent<SkillsBar>().loadSkillsBar();
            PlayerModel.Instance.menusInstance.rightMenu.loadTeam();
        }
        EarlyAccessFixShortcut.updateNumberOfCharacters();
        PlayerModel.Instance.saveAll();
		return warrior;
    }

    /// <summary>
    /// The team is capped at 5 warriors, matching the 1 to 5 slot range in getAFreePosition.
    /// </summary>
    public static bool isTeamFull()
    {
        return PlayerModel.Instance.team.warriorList.Count == 5;
    }

    public static bool isPositionFree(int position)
    {
        foreach (Warrior warrior in PlayerModel.Instance.team.warriorList)
        {
            if (warrior.position == position)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Picks at random from slots 1 to 5 that no team member holds; position 0 would leave the
    /// warrior inactive. For example, with positions {1, 2} taken, it picks from 3, 4 and 5.
    /// </summary>
    public static int getAFreePosition()
    {
        List<int> possiblePosition = Enumerable.Range(1, 5).ToList();
        foreach (Warrior warrior in PlayerModel.Instance.team.warriorList)
        {
            possiblePosition.Remove(warrior.position);
        }

        // Integer Random.Range excludes its upper bound, so the index runs from 0 to Count - 1. If
        // all five slots are taken the list is empty and ElementAt throws. recruteCharacter only
        // calls this when the team is not full.
        return possiblePosition.ElementAt(UnityEngine.Random.Range(0, possiblePosition.Count));
    }

	public static bool doesTeamContainsChar(int classeId)
	{
		foreach(Warrior warrior in PlayerModel.Instance.team.warriorList)
		{
			if( warrior.classeId == classeId )
            {
                return true;
            }
		}
        
        // The bench counts too, matching the one-warrior-per-class rule used when recruiting.
        foreach (Warrior warrior in PlayerModel.Instance.bench.warriorList)
        {
            if (warrior.classeId == classeId)
            {
                return true;
            }
        }
        return false;
	}

    /// <summary>
    /// Team members are searched before the bench; null if no warrior has the class.
    /// </summary>
    public static Warrior GetWarriorOfClass(int classeId)
    {
        foreach (Warrior warrior in PlayerModel.Instance.team.warriorList)
        {
            if (warrior.classeId == classeId)
            {
                return warrior;
            }
        }
        foreach (Warrior warrior in PlayerModel.Instance.bench.warriorList)
        {
            if (warrior.classeId == classeId)
            {
                return warrior;
            }
        }
        return null;
    }

    public static ItemOnChar GetItemAtPlace(Place place, Warrior warrior)
    {

        if (warrior != null)
        {
            return warrior.GetItemAtPlace(place);


        }
        else
        {
            // With no warrior this returns a new empty entry (item id 0) that belongs to no one,
            // so callers can read itemId without a null check.
            return new ItemOnChar(0, place);
        }

    }

    public static void EquipItemOnWarrior(int itemId, Warrior warrior, Place place)
    {

        // Checks run in order: item exists, warrior exists, item type is 2, and the place suits
        // the warrior. Each failure logs and returns before anything changes.
        if (GameModel.Instance.getItem(itemId) == null)
        {
            Debug.LogError("item : " + itemId + " not present in database");
            return;
        }

        if (warrior == null)
        {
            Debug.LogError("Impossible to equip, warrior is null !!!");
            return;
        }



        Item itemToEquip = GameModel.Instance.getItem(itemId);

        if (itemToEquip.type != 2)
        {
            Debug.LogError("item : " + itemId + " is not possible to equip");
            return;
        }


        ItemOnChar itemOnCharWarriorAtPlace = GetItemAtPlace(place, warrior);

        //Verify place of item
        if (!warrior.canEquipItemAtPlace(itemToEquip, place))
        {
            Debug.Log("impossible to equip " + itemToEquip.name + " : bad place (" + place + ")");
            return;
        }

        //alreadyEquiped, unequip the eventual item on the place
        if (itemOnCharWarriorAtPlace.itemId != 0)
        {
            // Freeing the slot first returns the old item to the inventory before the new one is
            // taken from it.
            UnequipItemOnWarrior(place, warrior);
        }

        // Both hand ids are read before the two-handed unequip below, so itemIdOnLeftHand may hold
        // an item that was just removed.
        int itemIdOnWeapon = GetItemAtPlace(Place.WEAPON, warrior).itemId;

        int itemIdOnLeftHand = GetItemAtPlace(Place.LEFT_HAND, warrior).itemId;
        // A two-handed item always frees the left hand, whatever slot it is equipped into.
        if (itemToEquip.twoHandedWeapon)
        {
            if (itemIdOnLeftHand != 0)
            {
                UnequipItemOnWarrior(Place.LEFT_HAND, warrior);
            }
        }

        //Bow Lover
        // gladiator can't use a weapon in leftHand if he has a bow on weapon
        // A two-handed weapon has already freed the left hand above.
        if (place == Place.WEAPON && itemIdOnLeftHand != 0 && !itemToEquip.twoHandedWeapon)
        {
            Item itemOnLeftHand = GameModel.Instance.getItem(itemIdOnLeftHand);
            if (warrior.hasBowLover())
            {
                if (itemOnLeftHand.place == (int)Place.WEAPON && itemToEquip.subCategory != SubCategory.bow)
                {
                    UnequipItemOnWarrior(Place.LEFT_HAND, warrior);
                }
            }
        }
        if (place == Place.LEFT_HAND && itemIdOnWeapon != 0)
        {
            Item itemOnWeapon = GameModel.Instance.getItem(itemIdOnWeapon);
            bool needUnequip = false;
            // A two-handed weapon blocks a left-hand item unless the warrior has Bow Lover and a
            // bow equipped.
            if (itemOnWeapon.twoHandedWeapon)
            {
                needUnequip = true;
            }
            if (warrior.hasBowLover() && warrior.hasEquippedABow())
            {
                needUnequip = false;
            }

            if (needUnequip)
            {
                Debug.Log("unequip " + itemOnWeapon.name);
                UnequipItemOnWarrior(Place.WEAPON, warrior);
            }
        }
        //Bow Lover END

        itemOnCharWarriorAtPlace.itemId = itemId;

        // The equipment list gets a new entry for the item at this place.
        ItemOnChar itemOnChar = new ItemOnChar(itemToEquip.item_id,place);
		warrior.equipement.Add (itemOnChar);

        // The item leaves the inventory only after every check and unequip has passed.
        InventoryService.RemoveItem(itemId);


        // Uses the exploration refresh while exploring and a full stat refresh otherwise, matching
        // UnequipItemOnWarrior.
        if (PlayerModel.Instance.exploMain != null)
        {
            warrior.refreshInExploration();
        }
        else
        {
            warrior.RefreshStats();
        }

    }


    public static void UnequipItemOnWarrior(Place place, Warrior warrior)
    {
        ItemOnChar itemOnCharToRemove = GetItemAtPlace(place, warrior);
        // The entry is removed from the warrior before its id is sent back to the inventory, and
        // it is zeroed after that.
        warrior.equipement.Remove(itemOnCharToRemove);

        InventoryService.AddItem(itemOnCharToRemove.itemId);

        itemOnCharToRemove.itemId = 0;
        if (PlayerModel.Instance.exploMain != null)
        {
            warrior.refreshInExploration();
        }
        else
        {
            warrior.RefreshStats();
        }
    }

    public static string getFaceOfClasse(int classeId)
    {
        // Indexes classeList by position, so this relies on class ids matching list order; face
        // index 0 is used.
        Classe classe = GameModel.Instance.classeList.ElementAt(classeId);
        return classe.getFaceName(0);
    }

    public static string getFaceForToken()
    {
        return TeamService.getLeader().getFaceName();
    }

    public static Warrior getLeader()
    {
        foreach (Warrior warrior in PlayerModel.Instance.team.warriorList)
        {
            // The warrior at position 2 is the leader; without one, the first team member stands
            // in, and an empty team throws.
            if (warrior.position == 2)
            {
                return warrior;
            }
        }
        return PlayerModel.Instance.team.warriorList.ElementAt(0);
    }
}
