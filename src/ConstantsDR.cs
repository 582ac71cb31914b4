/*
 * Theme ids numbered 1 to 4, and a half-transparent black used for blur.
 */
using UnityEngine;

public class ConstantsDR {

	public const int THEME_FOREST = 1;
	public const int THEME_SEWER = 2;
	public const int THEME_TOWER = 3;
	public const int THEME_CRYPT = 4;

	public static Color blurColor = new Color(0f, 0f, 0f, 0.5f);
}
