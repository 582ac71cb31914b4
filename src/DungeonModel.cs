public class DungeonModel {

	public static readonly DungeonModel Instance = new DungeonModel();

	public DungeonType dungeonType;
	public bool isHeroic;

	// the team in the dungeon
	public Team team
	{
		get { return PlayerModel.Instance.team; }
	}
}
