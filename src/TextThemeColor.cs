/// <summary>
/// Text themes: LIFE colours text red, and any other theme colours it white.
/// </summary>
public enum TextThemeColor {
	DEFAULT, LIFE
}
