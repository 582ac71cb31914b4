using UnityEngine;
using UnityEngine.EventSystems;


/// <summary>
/// Applies the shared blur colour to its Image when it starts.
/// </summary>
public class HelpBlur : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		GetComponent<UnityEngine.UI.Image>().color = ConstantsDR.blurColor;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseUp ()
	{
		Debug.Log("on mouse up");
	}


}
