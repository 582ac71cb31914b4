using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A warrior's slot in the win window: face on the "Char face" child, exp won in its Text.
/// </summary>
public class EndFightCharBehaviour : MonoBehaviour {

	public void loadForWarrior(Warrior warrior, int exp)
	{
		transform.Find("Char face").GetComponent<Image>().sprite = Resources.Load<Sprite>(warrior.getFaceName());
		GetComponent<Text>().text = "+" + exp;
		warrior.exp += exp;
	}
}
