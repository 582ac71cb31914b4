/// <summary>
/// Equipment slots: WEAPON is 0 and LEFT_HAND follows as 1.
/// </summary>
public enum Place {
	WEAPON = 0,
	LEFT_HAND
}
