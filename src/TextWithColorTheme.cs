using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours the Text on the same object after its theme.
/// </summary>
public class TextWithColorTheme : MonoBehaviour {

	private TextThemeColor theme;

	public TextThemeColor themeColor
	{
		get { return theme; }
		set
		{
			theme = value;
			GetComponent<Text>().color = value == TextThemeColor.LIFE ? new Color(0.8f, 0.1f, 0.1f, 1f) : new Color(1f, 1f, 1f, 1f);
		}
	}
}
