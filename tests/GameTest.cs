using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The models are singletons: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new player with its own save folder, in an empty scene holding the SoundHelper.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory("tests").FullName;
		Application.isEditor = false;
		Application.systemLanguage = SystemLanguage.English;
		SceneManager.LoadScene("Test");
		PlayerModel model = PlayerModel.Instance;
		model.player = new Player();
		model.settings = new Settings();
		model.team = new Team();
		model.bench = new Team();
		model.exploMain = null;
		model.menusInstance = null;
		DungeonModel.Instance.dungeonType = DungeonType.NORMAL;
		DungeonModel.Instance.isHeroic = false;
		Example.BuildSoundHelper();
	}

	/// <summary>What the action logs.</summary>
	protected static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(console); }
		return log.ToString();
	}

	/// <summary>Gladiator, Archer, Mage, Barbarian and Priest in positions 0 to 4.</summary>
	protected static Warrior[] RecruitTeam()
	{
		return new[] { 0, 1, 2, 3, 5 }.Select((classeId, position) => TeamService.recruteCharacter(classeId, position)).ToArray();
	}

	protected static string Inventory()
	{
		return string.Join(" ", PlayerModel.Instance.player.inventory.Select(d => d.itemId + "x" + d.number));
	}
}
