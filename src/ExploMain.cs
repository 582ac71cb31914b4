/*
 * Holds the exploration's skills bar and its detailed gamepad version.
 */
using UnityEngine;

public class ExploMain : MonoBehaviour {

	public GameObject skillsBar;
	public GameObject skillsBarDetailedForGamePad;
}
