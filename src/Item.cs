public class Item {

	public int item_id;
	public string name;
	// 2 is an equipment
	public int type;
	// the Place it goes to
	public int place;
	public bool twoHandedWeapon;
	public SubCategory subCategory;

	public int life;
	public int goldBonus;
}
