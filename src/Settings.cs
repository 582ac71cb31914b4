using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Settings {

	// Empty until the first ShortcutsService.Get writes the defaults.
	public List<PlayerShortcut> shortcutList = new List<PlayerShortcut>();

	public void Save()
	{
		File.WriteAllText(PlayerModel.getSavePath("settings"), JsonUtility.ToJson(this));
	}
}
