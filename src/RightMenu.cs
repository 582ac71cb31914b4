using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RightMenu : MonoBehaviour {

	public List<Image> faceSlots;

	/// <summary>
	/// One face slot per warrior of the team; the other slots are hidden.
	/// </summary>
	public void loadTeam()
	{
		List<Warrior> team = TeamService.GetWarriorList();
		for (int i = 0; i < faceSlots.Count; i++)
		{
			faceSlots[i].gameObject.SetActive(i < team.Count);
			if (i < team.Count)
			{
				faceSlots[i].sprite = Resources.Load<Sprite>(team[i].getFaceName());
			}
		}
	}
}
