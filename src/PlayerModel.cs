using System.IO;
using UnityEngine;

/// <summary>
/// The player's data, made on first use from the save files under Application.persistentDataPath
/// when they exist. exploMain and menusInstance are set only while exploring.
/// </summary>
public class PlayerModel {

	private static PlayerModel instance;

	public static PlayerModel Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PlayerModel();
			}
			return instance;
		}
	}

	public Player player;
	public Settings settings;
	public Team team;
	public Team bench;

	public ExploMain exploMain;
	public Menus menusInstance;

	public PlayerModel()
	{
		player = load<Player>("player");
		settings = load<Settings>("settings");
		team = load<Team>("team");
		bench = load<Team>("bench");
	}

	public void saveAll()
	{
		File.WriteAllText(getSavePath("player"), JsonUtility.ToJson(player));
		File.WriteAllText(getSavePath("team"), JsonUtility.ToJson(team));
		File.WriteAllText(getSavePath("bench"), JsonUtility.ToJson(bench));
		settings.Save();
	}

	public static string getSavePath(string name)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		return Path.Combine(Application.persistentDataPath, name + ".json");
	}

	private static T load<T>(string name) where T : new()
	{
		string path = getSavePath(name);
		return File.Exists(path) ? JsonUtility.FromJson<T>(File.ReadAllText(path)) : new T();
	}
}
