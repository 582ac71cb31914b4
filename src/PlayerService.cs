using System.Linq;

public class PlayerService {

	/// <summary>
	/// Adds the quest unless it is already in the list, then saves.
	/// </summary>
	public static void saveQuestFinished(QuestFinished questFinished)
	{
		Player player = PlayerModel.Instance.player;
		if (!player.questFinishedList.Any(q => q.questId == questFinished.questId))
		{
			player.questFinishedList.Add(questFinished);
		}
		PlayerModel.Instance.saveAll();
	}

	public static void addGold(int gold)
	{
		PlayerModel.Instance.player.gold += gold;
		PlayerModel.Instance.saveAll();
	}
}
