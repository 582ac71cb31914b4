using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows each drop in one of its slots (item sprite, and the count in the slot's "number" child),
/// after the delay; the other slots are hidden.
/// </summary>
public class DropContainer : MonoBehaviour {

	public List<GameObject> dropSlots;

	private List<Drop> dropsToShow;
	private bool showNumber;

	public void loadDrops(List<Drop> drops, float delay, bool showNumber)
	{
		this.dropsToShow = drops;
		this.showNumber = showNumber;
		Invoke("showDrops", delay);
	}

	void showDrops()
	{
		for (int i = 0; i < dropSlots.Count; i++)
		{
			dropSlots[i].SetActive(i < dropsToShow.Count);
			if (i < dropsToShow.Count)
			{
				dropSlots[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("sprites/items/" + dropsToShow[i].itemId);
				Text number = dropSlots[i].transform.Find("number").GetComponent<Text>();
				number.text = showNumber ? "x" + dropsToShow[i].number : "";
			}
		}
	}
}
