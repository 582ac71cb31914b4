using System.Collections.Generic;

/// <summary>
/// Item stacks of the player's inventory.
/// </summary>
public class InventoryService {

	public static void AddItem(int itemId)
	{
		AddNumberOfItem(itemId, 1);
	}

	public static void AddNumberOfItem(int itemId, int number)
	{
		List<Drop> inventory = PlayerModel.Instance.player.inventory;
		int index = inventory.IndexOf(new Drop(itemId, 0));
		if (index != -1)
		{
			inventory[index].number += number;
		}
		else
		{
			inventory.Add(new Drop(itemId, number));
		}
	}

	/// <summary>
	/// One less of the item; the stack goes at 0.
	/// </summary>
	public static void RemoveItem(int itemId)
	{
		List<Drop> inventory = PlayerModel.Instance.player.inventory;
		int index = inventory.IndexOf(new Drop(itemId, 0));
		if (index != -1)
		{
			inventory[index].number--;
			if (inventory[index].number <= 0)
			{
				inventory.RemoveAt(index);
			}
		}
	}
}
