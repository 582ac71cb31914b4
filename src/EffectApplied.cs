/// <summary>
/// An effect on a fighter, with the damage it deals each turn.
/// </summary>
public class EffectApplied {

	public Effect effect;
	public int damage;

	public int getDamagePerTurn()
	{
		return damage;
	}
}
