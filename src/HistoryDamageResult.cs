public class HistoryDamageResult {

	public Fighter target;
	// negative for a heal
	public int damage;
	public int heal;
	public bool crit;
	public bool parade;
	public Effect effect;
	// monster ids, 0 for none
	public int invocationId;
	public int resurrectionId;
}
