using System.Collections.Generic;
using UnityEngine;

public class Shortcut {

	// modifier keys, which take a second key
	public static List<KeyCode> CTRL_KEYS = new List<KeyCode> {
		KeyCode.LeftShift, KeyCode.RightShift, KeyCode.LeftControl, KeyCode.RightControl, KeyCode.LeftAlt, KeyCode.RightAlt
	};
}
