/*
 * Looks up a warrior's talents by their specialTalent string. One check answers whether any talent
 * matches, and another gives the bonus of the first match, or 0 when none does.
 */
using System.Linq;

public class TalentsUtil {

	public static bool doesWarriorHasSpecialTalent(Warrior warrior, string specialTalent)
	{
		return warrior.talentList.Any(talent => talent.specialTalent == specialTalent);
	}

	/// <summary>
	/// 0 when the warrior hasn't the talent.
	/// </summary>
	public static float getBonusValueOfSpecialTalent(Warrior warrior, string specialTalent)
	{
		Talent found = warrior.talentList.FirstOrDefault(talent => talent.specialTalent == specialTalent);
		return found == null ? 0f : found.bonusValue;
	}
}
