using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillsBar : MonoBehaviour {

	public List<Text> warriorSlots;

	/// <summary>
	/// One slot per active warrior, named after it; the other slots are hidden.
	/// </summary>
	public void loadSkillsBar()
	{
		List<Warrior> activeWarriors = TeamService.GetActiveWarriorList();
		for (int i = 0; i < warriorSlots.Count; i++)
		{
			warriorSlots[i].gameObject.SetActive(i < activeWarriors.Count);
			if (i < activeWarriors.Count)
			{
				warriorSlots[i].text = Strings.Get(activeWarriors[i].getNameKey());
			}
		}
	}
}
