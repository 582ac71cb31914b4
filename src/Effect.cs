/// <summary>
/// A named fight effect. SLEEP and STUN are recognised by name, and getTurnDuration multiplies the
/// duration, so 3 with modifier 2 gives 6.
/// </summary>
public class Effect {

	public string name;
	public bool buff;
	public int turnDuration;

	public bool isSleep()
	{
		return name == "SLEEP";
	}

	public bool isStunned()
	{
		return name == "STUN";
	}

	public string getSpriteName()
	{
		return "sprites/effects/" + name;
	}

	public int getTurnDuration(int modifier)
	{
		return turnDuration * modifier;
	}
}
