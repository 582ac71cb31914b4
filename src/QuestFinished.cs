/// <summary>
/// Score a player got on one quest, listed per questId.
/// </summary>
public class QuestFinished {

	public int questId;
	public int score;

	public QuestFinished(int questId, int score)
	{
		this.questId = questId;
		this.score = score;
	}
}
