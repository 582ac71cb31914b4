/// <summary>
/// A stack of one item. Two drops are equal when they hold the same item.
/// </summary>
public class Drop {

	public int itemId;
	public int number;

	public Drop()
	{
	}

	public Drop(int itemId, int number)
	{
		this.itemId = itemId;
		this.number = number;
	}

	public override bool Equals(object obj)
	{
		Drop other = obj as Drop;
		return other != null && other.itemId == itemId;
	}

	public override int GetHashCode()
	{
		return itemId;
	}
}
