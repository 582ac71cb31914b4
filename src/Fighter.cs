/// <summary>
/// A warrior of the team or a monster in the fight.
/// </summary>
public class Fighter {

	public Warrior warrior;
	public Monster monster;

	public string getNameKey()
	{
		return warrior != null ? warrior.getNameKey() : monster.name;
	}

	public string getFaceName()
	{
		return warrior != null ? warrior.getFaceName() : monster.getFaceName();
	}
}
