/*
 * Reports whether a warrior's resistance list contains the id 14.
 */
using UnityEngine;

public class SkillsServices  {

    public static bool resistToDrunk(Warrior warrior)
    {
        return warrior.getResistanceList().Contains(14);
    }
   
}
