/// <summary>
/// Spell named by name; its sprite path is sprites/spells/ plus name.
/// </summary>
public class Spell {

	public string name;

	public string getSpriteName()
	{
		return "sprites/spells/" + name;
	}
}
