using System.Collections.Generic;
using System.Linq;

public class Warrior {

	public int classeId;
	public int level;
	public int position;
	public int exp;
	public int life;
	public int maxLife;
	public int goldBonus;
	public List<ItemOnChar> equipement = new List<ItemOnChar>();
	public List<Talent> talentList = new List<Talent>();

	public Warrior(int classeId, int level, int position)
	{
		this.classeId = classeId;
		this.level = level;
		this.position = position;
	}

	/// <summary>
	/// Sums the class and the equipped items, with full life.
	/// </summary>
	public void RefreshStats()
	{
		refreshInExploration();
		life = maxLife;
	}

	/// <summary>
	/// Same sums, but the current life is kept (at most the new max life).
	/// </summary>
	public void refreshInExploration()
	{
		maxLife = getClasse().life;
		goldBonus = 0;
		foreach (ItemOnChar itemOnChar in equipement)
		{
			Item item = GameModel.Instance.getItem(itemOnChar.itemId);
			maxLife += item.life;
			goldBonus += item.goldBonus;
		}
		if (life > maxLife)
		{
			life = maxLife;
		}
	}

	public Classe getClasse()
	{
		return GameModel.Instance.classeList.ElementAt(classeId);
	}

	public string getNameKey()
	{
		return "char_" + classeId;
	}

	public string getFaceName()
	{
		return getClasse().getFaceName(0);
	}

	public List<int> getResistanceList()
	{
		return getClasse().resistanceList;
	}

	/// <summary>
	/// The entry at that place, or a new empty one (itemId 0) attached to nobody.
	/// </summary>
	public ItemOnChar GetItemAtPlace(Place place)
	{
		return equipement.FirstOrDefault(itemOnChar => itemOnChar.place == place) ?? new ItemOnChar(0, place);
	}

	/// <summary>
	/// An item goes to its own place; with Bow Lover, a weapon also goes in the left hand while a
	/// bow is equipped.
	/// </summary>
	public bool canEquipItemAtPlace(Item item, Place place)
	{
		if (item.place == (int)place)
		{
			return true;
		}
		return place == Place.LEFT_HAND && item.place == (int)Place.WEAPON && hasBowLover() && hasEquippedABow();
	}

	public bool hasBowLover()
	{
		return TalentsUtil.doesWarriorHasSpecialTalent(this, "BOW_LOVER");
	}

	public bool hasEquippedABow()
	{
		Item weapon = GameModel.Instance.getItem(GetItemAtPlace(Place.WEAPON).itemId);
		return weapon != null && weapon.subCategory == SubCategory.bow;
	}
}
