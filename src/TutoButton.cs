/*
 * Behaviour carrying one public flag, notInOverlay, and no logic of its own.
 */
using UnityEngine;

public class TutoButton : MonoBehaviour {

	public bool notInOverlay;
}
