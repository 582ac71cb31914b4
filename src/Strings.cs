using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts of the current language, read once from Resources/strings/&lt;Language&gt; as KEY=value lines,
/// English when that language has no file. A missing key comes back as the key itself.
/// </summary>
public class Strings {

	private static Dictionary<string, string> texts;

	public static string getCurrentLanguage()
	{
		return Application.systemLanguage.ToString();
	}

	public static string Get(string key)
	{
		if (texts == null)
		{
			TextAsset file = Resources.Load<TextAsset>("strings/" + getCurrentLanguage()) ?? Resources.Load<TextAsset>("strings/English");
			texts = new Dictionary<string, string>();
			foreach (string line in file.text.Split('\n'))
			{
				int separator = line.IndexOf('=');
				if (separator > 0)
				{
					texts[line.Substring(0, separator)] = line.Substring(separator + 1).TrimEnd('\r');
				}
			}
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
