/*
 * Monster data from the database, with a face sprite path built from its name.
 */
using System.Collections.Generic;

public class Monster {

	public string name;
	public int price;
	public int exp;
	public List<DropRate> dropRateList;

	public string getFaceName()
	{
		return "sprites/monsters/" + name;
	}
}
