/*
 * The player's saved progress: quest number, gold, finished quests, item stacks and character
 * count, stored by PlayerModel as player.json.
 */
using System.Collections.Generic;

public class Player {

	public int currentQuestNumber;
	public bool firstMobKilled;
	public int gold;
	public List<QuestFinished> questFinishedList = new List<QuestFinished>();
	//item stacks
	public List<Drop> inventory = new List<Drop>();
	public int numberOfCharacters;
}
