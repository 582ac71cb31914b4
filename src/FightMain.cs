using UnityEngine;
using UnityEngine.SceneManagement;

public class FightMain : MonoBehaviour {

	public GameObject fighters;
	public GameObject loadingMask;

	public void CleanScene()
	{
		fighters.SetActive(false);
	}

	public void ShowLoadingMask()
	{
		loadingMask.SetActive(true);
	}

	/// <summary>
	/// Leaves the fight for the exploration scene.
	/// </summary>
	public void finishFight()
	{
		SceneManager.LoadScene("Exploration");
	}
}
