/// <summary>
/// Special talent named by string, with the bonus value it carries.
/// </summary>
public class Talent {

	public string specialTalent;
	public float bonusValue;

	public Talent(string specialTalent, float bonusValue)
	{
		this.specialTalent = specialTalent;
		this.bonusValue = bonusValue;
	}
}
