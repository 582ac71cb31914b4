/// <summary>
/// Kinds of dungeon; DungeonModel.dungeonType holds the current one.
/// </summary>
public enum DungeonType {
	NORMAL, INFINITE, PIRATE, TEST_IT
}
