using System;
using System.Text.RegularExpressions;
using UnityEngine;


public class DevUtils
{
    public static int CHAR_SCALING = 100;
    public static bool IS_PROD_SECURITY = false;

    //current buildType
#if UNITY_ANDROID
    //demo have limits on n quests
    private static BuildType buildType = BuildType.PROD;

    // DRM Free on GP and IOS (and web probably)
    private static bool isDRMFree = true;
    private static bool isDRMFreeOnlyWithGamePad = false;

    //F2P use a vision etc..
    private static bool isF2PVersion = false;

    public static bool TESTFAIRY_VERSION = false;

#else

	private static BuildType buildType = BuildType.PROD;

	// DRM Free on GP and IOS (and web probably)
	private static bool isDRMFree = true;
	private static bool isDRMFreeOnlyWithGamePad = false;

    //F2P use a vision etc..
    private static bool isF2PVersion = false;


#endif

    //Can specific platform function be run
    public static bool isGamePadEnabled = true;
    public static bool isSkinEnabled = true;
    public static bool isPirateEnabled = false;
    //DLC
    //DLC 2 : Hack
    //DLC 3 : Not a dlc, is a beta access
    //DLC 4 : new faces
    public static int numberOfDLCReleased = 2;
    public static bool isInfiniteDungeonEnabled = true;

    //cloud
    public static bool SHOW_CLOUD_IN_SETTINGS = true;
    public static bool CLOUD_ENABLED_ON_MOBILE = true;
    public static string DR_CLOUD_SAVE_NAME = "DR_SAVE";

    public static bool fakeFight = true;

    public static bool DEBUG_GAMEPAD = false;

    //Demo variables
    private static int DEMO_LIMIT = 3;
    private static int DEMO_LIMIT_IN_EVENT = 1;
    private static int BETA_LIMIT = 6;
    

    //Version Number to put on the corner right of login window
    public static string currentVersionNumber = "1.3.11";
    public static string API_LEVEL = "2.0";


    public static string STEAM_HASH = "steamV1.3.1#STEAM_HASH_SECRET_PLACEHOLDER";
    public static string ANDROID_HASH = "mobilev" + currentVersionNumber + "#ANDROID_HASH_SECRET_PLACEHOLDER";
    public static string IOS_HASH = "mobilev1.3.0#IOS_HASH_SECRET_PLACEHOLDER";

    //Define your current Build Type, it's used to see the available money, warriors etc..
    public static bool IS_DEBUG = Application.isEditor && !IS_PROD_SECURITY && buildType == BuildType.DEBUG;
    public static bool IS_DEMO = (buildType == BuildType.DEMO || buildType == BuildType.DEMO_EVENT_FR) && !IS_PROD_SECURITY;
    public static bool IS_DEMO_EVENT = (buildType == BuildType.DEMO_EVENT_FR);
    public static bool IS_BETA = (buildType == BuildType.BETA) && !IS_PROD_SECURITY;
    public static bool IS_PROD = buildType == BuildType.PROD;
    public static bool IS_DUNGEON_CREATOR_ONLY = (buildType == BuildType.DUNGEON_CREATOR_TESTING) && !IS_PROD_SECURITY;
    public static bool IS_SCREENSHOT = (buildType == BuildType.SCREENSHOT);

    //declare DRM Free, because DRM is active on GP and iOS, but we can't use it because there's no DRM with P2W stuff
    public static bool IS_DRM_FREE = isDRMFree || isDRMFreeOnlyWithGamePad;


	public static bool IS_F2P = isF2PVersion && isAndroid();

    public static bool IS_NETWORK_RESTRICTED = IS_DEMO || isConsole();

 

    public static int getQuestLimitForBuildType()
    {
        if (IsOnHackedAndroidVersion() && !isMobile())
        {
            return 3;
        }

        switch (buildType)
        {
            case (BuildType.DEMO):
                return DEMO_LIMIT;
            case (BuildType.DEMO_EVENT_FR):
                return DEMO_LIMIT_IN_EVENT;
            case (BuildType.BETA):
                return BETA_LIMIT;
            case (BuildType.PROD):
                return 70;
            default:
                return 999;
        }
    }

    public static string getDescriptionForBuildType()
    {
        switch (buildType)
        {
            case (BuildType.DEBUG):
                return "DEBUG";
            case (BuildType.DEMO):
                return "DEMO";
            case (BuildType.DEMO_EVENT_FR):
                return "DEMO";
            case (BuildType.BETA):
                return "EARLY ACCESS";
            case (BuildType.PROD):
                return "";
            default:
                Debug.LogError("no description for buildtype : " + buildType);
                return "";
        }
    }

    public static bool isInChinese()
    {
        return Strings.getCurrentLanguage() == SystemLanguage.Chinese.ToString();
    }

    public static bool isEditorDebug()
    {
        return Application.isEditor;
    }

    public static Platform getCurrentPlatform()
    {
        if (DevUtils.isStandAlone())
        {
            return Platform.STEAM;
        }
        if (DevUtils.isIOS())
        {
            return Platform.IOS;
        }
        if (DevUtils.isAndroid())
        {
            return Platform.ANDROID;
        }
        Debug.LogError("PLATFORM UNKNOW");
        return Platform.UNKNOWN;
    }

    public static string getPlatformString()
    {
        if (DevUtils.IS_DEMO)
        {
            return "DEMO";
        }

        if (DevUtils.isStandAlone())
        {
            return "STEAM";
        }
        if (DevUtils.isIOS())
        {
            return "IOS";
        }
        if (DevUtils.isAndroid())
        {
            return "ANDROID";
        }
        Debug.LogError("PLATFORM UNKNOW");
        return "UNKNOW";
    }


    public static bool isMobile()
    {
        return true;
    }

    public static bool isPhone()
    {
        return !isTablet();
    }

    public static bool isTablet()
    {
        return DeviceDiagonalSizeInInches() > 6.5;
    }

    public static float DeviceDiagonalSizeInInches()
    {
        // Calculate physical W and H in Inches.
        float wInInches = Screen.width / Screen.dpi;
        float hInInches = Screen.height / Screen.dpi;

        //  Calculate Physical diagonal using pythagoras theorem:
        //  It works since ratio is always same for both iPhone and iPad 
        //  So it is safe to calculate device diagonal.
        float screenSize = Mathf.Sqrt(Mathf.Pow(wInInches, 2) + Mathf.Pow(hInInches, 2));
        return screenSize;
    }

    public static bool isIOS()
    {
        return false;
    }

    public static bool isAndroid()
    {
        return true;
    }

    public static bool IsOnHackedAndroidVersion()
    {
        if (IS_DRM_FREE)
        {
            return false;
        }

        return false;
    }

    public static int GetAndroidSDKLevel()
    {
        var clazz = AndroidJNI.FindClass("android.os.Build$VERSION");
        var fieldID = AndroidJNI.GetStaticFieldID(clazz, "SDK_INT", "I");
        return AndroidJNI.GetStaticIntField(clazz, fieldID);
    }

    public static bool isStandAlone()
    {
        return false;
    }

    public static bool isConsole()
    {
        if (isDRMFreeOnlyWithGamePad)
        {
            return true;
        }

        return false;
    }

    public static bool isPS4()
    {
        return false;
    }

    public static bool isXBOXONE()
    {
        return false;
    }

    public static bool hasAGamePad()
    {
        //always has a gamepad
        if (isConsole())
        {
            return true;
        }

        //gamepad not enabled
        if (!isGamePadEnabled)
        {
            return false;
        }

        if (Application.isEditor && DEBUG_GAMEPAD)
        {
            return true;
        }
        //no devices
        if (InControl.InputManager.Devices == null)
        {
            return false;
        }

        //None device
        if (InControl.InputManager.ActiveDevice.Name.Equals("None"))
        {
            return false;
        }

        //devices list
        return InControl.InputManager.Devices.Count > 0;
    }

    public static bool shouldUseSteam()
    {
        return isStandAlone() && !DevUtils.IS_DEMO && !isDRMFree;
    }

    public static bool isSupportingShareTools()
    {
        return isMobile() || DevUtils.isStandAlone();
    }

    public static bool isPowerfulDevice()
    {
        if (Application.isEditor)
        {
            return false;
        }

        if (!isMobile())
        {
            return true;
        }
        int minimumRam = 0;

        if (isIOS())
        {
            minimumRam = 900;
        }
        if (isAndroid())
        {
            minimumRam = 2048;
        }

        if (SystemInfo.systemMemorySize > 0 && SystemInfo.systemMemorySize <= minimumRam)
        {
            return false;
        }

        if (SystemInfo.processorCount > 0 && SystemInfo.processorCount < 2)
        {
            Debug.Log("Bad device detected proc core");
            return false;
        }

        return true;
    }

    public static void setCurrentQuestId(int newQuestId)
    {
        if (!Application.isEditor)
        {
            return;
        }


        PlayerModel.Instance.player.currentQuestNumber = newQuestId;
        //save all quest finished
        for (int i = 0; i < newQuestId; i++)
        {
            PlayerService.saveQuestFinished(new QuestFinished(i, 0));
        }
    }


	public static bool hasAnyHelpModalOpen()
	{
		foreach (GameObject item in  GameObject.FindGameObjectsWithTag("helpWindow"))
		{
			if(item.activeSelf)
			{
				return true;
			}
		}
		return false;
	}


	public static bool isFeedbackWindowOpen()
	{
		foreach (GameObject item in  GameObject.FindGameObjectsWithTag("feedbackWindow"))
		{
			if(item.activeSelf)
			{
				return true;
			}
		}
		return false;
	}

    public static void closeAllTooltips()
    {
        GameObject[] tooltips = GameObject.FindGameObjectsWithTag("hoverInformation");
        foreach (var tooltip in tooltips)
        {
            tooltip.SetActive(false);
        }
    }

    public static String RemoveSpecialCharacters(String str)
    {
        return Regex.Replace(str, "[^a-zA-Z0-9_.]+", String.Empty);
    }
}
