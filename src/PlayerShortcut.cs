using UnityEngine;

public class PlayerShortcut {

	public ShortcutAction action;
	public KeyCode key1;
	// None for a single-key shortcut
	public KeyCode key2 = KeyCode.None;
}
