using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's data, read once from Resources/database. Classes and monsters are indexed by id.
/// </summary>
public class GameModel {

	private static GameModel instance;

	public static GameModel Instance
	{
		get
		{
			if (instance == null)
			{
				instance = JsonUtility.FromJson<GameModel>(Resources.Load<TextAsset>("database").text);
			}
			return instance;
		}
	}

	public List<Classe> classeList;
	public List<Monster> monsterList;
	public List<Item> itemList;

	public Item getItem(int id)
	{
		return itemList.FirstOrDefault(item => item.item_id == id);
	}
}
