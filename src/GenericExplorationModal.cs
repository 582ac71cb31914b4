using UnityEngine;
using UnityEngine.UI;

public class GenericExplorationModal : MonoBehaviour {

	public Button validButton;

	// Use this for initialization
	protected void Start () {
	
	}
	
	// Update is called once per frame
	protected void Update () {
	
	}
}
