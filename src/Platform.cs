/// <summary>
/// The platforms this enum names: Steam, iOS, Android, and UNKNOWN.
/// </summary>
public enum Platform {
	STEAM, IOS, ANDROID, UNKNOWN
}
