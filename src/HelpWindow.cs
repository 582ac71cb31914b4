using UnityEngine;

/// <summary>
/// A page of help, on an object tagged "helpWindow".
/// </summary>
public class HelpWindow : MonoBehaviour {

	public GameObject previousWindow;
	public GameObject nextWindow;

	/// <summary>
	/// Shows the next page, or closes on the last one.
	/// </summary>
	public void next()
	{
		if (nextWindow != null)
		{
			nextWindow.SetActive(true);
		}
		close();
	}

	public void previous()
	{
		previousWindow.SetActive(true);
		close();
	}

	public void close()
	{
		gameObject.SetActive(false);
	}
}
