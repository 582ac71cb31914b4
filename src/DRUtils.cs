/*
 * Maps game data by theme and class: one lookup gives the number of quests in each known theme,
 * and another picks a theme value for a class and skin pair. Both are plain switch tables with no
 * shared state, and each has a fallback for input it does not list.
 */
using UnityEngine;

public class DRUtils {
	
    /// <summary>
    /// Any theme outside the four listed constants logs an error and returns 0, so a caller looping
    /// over that count runs no iterations rather than failing.
    /// </summary>
    public static int getNumberOfQuestPerTheme(int theme)
    {
        switch(theme)
        {
            case (ConstantsDR.THEME_FOREST):
                return 10;
            case (ConstantsDR.THEME_SEWER):
                return 19;
            case (ConstantsDR.THEME_TOWER):
                return 19;
            case (ConstantsDR.THEME_CRYPT):
                return 21;
            default:
                Debug.LogError("getNumberOfQuestPerTheme not implemented for theme : " + theme);
                return 0;
        }
    }

    //as seed for getNextSpritePerSpriteType
    public static int getThemeForSkin(int classeId, int skinNumber)
    {

        // Only the listed class and skin pairs return a fixed value. Every other pair, including
        // all of class 3 (which has no case), breaks out and reaches the fallback below. For
        // example, class 0 with skin 3 returns 5, while class 0 with skin 0 breaks and returns 1.
        switch (classeId) {
            case 0:
				switch (skinNumber) {
				    case 3:
				        return 5;
				    default:
				        break;
				}
            	break;
            case 1:
				switch (skinNumber) {
				    case 0:
				        return ConstantsDR.THEME_FOREST;
				    case 1:
				        return ConstantsDR.THEME_CRYPT;
				    default:
				        break;
				}
            	break;
            case 2:
				switch (skinNumber) {
				    case 0:
				        return ConstantsDR.THEME_FOREST;
				    case 1:
				        return ConstantsDR.THEME_CRYPT;
				    case 2:
				        return ConstantsDR.THEME_SEWER;
				    case 3:
				        return 5;
				    default:
				        break;
				}
            	break;
            case 4:
				switch (skinNumber) {
				    case 0:
				        return ConstantsDR.THEME_SEWER;
				    case 1:
				        return ConstantsDR.THEME_TOWER;
				    case 2:
				        return ConstantsDR.THEME_CRYPT;
				    case 3:
				        return 5;
				    default:
				        break;
				}
            	break;
            case 5:
				switch (skinNumber) {
				    case 0:
				        return ConstantsDR.THEME_CRYPT;
				    case 1:
				        return ConstantsDR.THEME_TOWER;
				    case 2:
				        return ConstantsDR.THEME_SEWER;
				    default:
				        break;
				}
				break;
            case 6:
				switch (skinNumber) {
				    case 0:
				        return ConstantsDR.THEME_TOWER;
				    case 1:
				        return ConstantsDR.THEME_FOREST;
				    case 2:
				        return ConstantsDR.THEME_SEWER;
				    default:
				        break;
				}
				break;
            case 7:
				switch (skinNumber) {
				    case 0:
				        return ConstantsDR.THEME_CRYPT;
				    case 1:
				        return ConstantsDR.THEME_FOREST;
				    case 2:
				        return ConstantsDR.THEME_SEWER;
				    default:
				        break;
				}
				break;
            case 8:
				switch (skinNumber) {
				    case 0:
				        return ConstantsDR.THEME_FOREST;
				    case 1:
				        return ConstantsDR.THEME_CRYPT;
				    case 2:
				        return ConstantsDR.THEME_TOWER;
				    default:
				        break;
				}
				break;
			 case 9:
				switch (skinNumber) {
				    case 0:
				        return ConstantsDR.THEME_TOWER;
				    case 1:
				        return ConstantsDR.THEME_FOREST;
				    case 2:
				        return ConstantsDR.THEME_CRYPT;
				    default:
				        break;
				}
			 	break;
        }
        // The fallback offsets the skin number by one, so class 3 with skin 2 yields 3. Unlisted
        // pairs can therefore give values that equal a theme constant by chance.
        return skinNumber +1;
    }


}
