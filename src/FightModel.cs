using System.Collections.Generic;

public class FightModel {

	public static readonly FightModel Instance = new FightModel();

	public FightMain fightMain;
	// filled by the fight, turn after turn
	public List<FightHistoryTurn> historyList = new List<FightHistoryTurn>();

	public List<FightHistoryTurn> getClonedHistoryList()
	{
		return new List<FightHistoryTurn>(historyList);
	}
}
