/// <summary>
/// Sets the player's character count to the team members plus the bench members.
/// </summary>
public class EarlyAccessFixShortcut {

	public static void updateNumberOfCharacters()
	{
		PlayerModel.Instance.player.numberOfCharacters = PlayerModel.Instance.team.warriorList.Count + PlayerModel.Instance.bench.warriorList.Count;
	}
}
