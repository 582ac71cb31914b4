/*
 * Wires a help window's paging buttons to the enclosing HelpWindow: Next and Previous play a click
 * sound and forward to it, and Close forwards without a sound. At start it disables Previous when
 * the window has no previous window.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpWindowButton : MonoBehaviour
{
    public GameObject paginatorContainer;
    public Text paginator;

    public Image blur;

    public GameObject previousButton;
    public GameObject nextButton;
    public GameObject passButton;

    // Use this for initialization
    void Start()
    {
        if (GetComponentInParent<HelpWindow>().previousWindow == null)
        {
            // This finds the button by child names instead of the previousButton field, so
            // renaming those children breaks it.
            transform.Find("paginatorContainer").Find("previousButton").GetComponent<Button>().interactable = false;
        }
    }

	public void setNotInOverlay(bool notInOverlay)
	{
		// All three button objects must carry a TutoButton, or GetComponent returns null here.
		previousButton.GetComponent<TutoButton>().notInOverlay = notInOverlay;
		nextButton.GetComponent<TutoButton>().notInOverlay = notInOverlay;
		passButton.GetComponent<TutoButton>().notInOverlay = notInOverlay;
	}

    public void OnMouseUp()
    {
		Debug.Log("on mouse up");
        Next();
    }

    public void Next()
    {
        SoundHelper.Instance.play("button_click");
        GetComponentInParent<HelpWindow>().next();
    }

    public void Previous()
    {
        SoundHelper.Instance.play("button_click");
        GetComponentInParent<HelpWindow>().previous();
    }

    public void Close()
    {
        GetComponentInParent<HelpWindow>().close();
    }
}
