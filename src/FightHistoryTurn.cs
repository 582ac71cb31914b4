using System.Collections.Generic;

/// <summary>
/// One turn of the fight: a spell, a potion, a position switch, or an effect acting on the launcher.
/// </summary>
public class FightHistoryTurn {

	public Fighter launcher;
	public EffectApplied effectApplied;
	public Effect effectResisted;
	public Spell spell;

	public bool switchPosition;
	public Fighter switchFighter1;
	public Fighter switchFighter2;

	public bool takePotion;
	public Item potionUsed;

	public List<HistoryDamageResult> historyDamageResultList = new List<HistoryDamageResult>();
}
