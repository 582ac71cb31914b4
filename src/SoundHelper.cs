/// <summary>
/// SoundPlayer whose most recently awakened instance is reachable through the static Instance.
/// </summary>
public class SoundHelper : SoundPlayer {

	public static SoundHelper Instance;

	void Awake()
	{
		Instance = this;
	}
}
