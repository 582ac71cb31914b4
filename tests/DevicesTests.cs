/*
 * Checks what DRUtils and DevUtils answer on the stub device: quest counts and themes, build type,
 * platform, screen and hardware classes, gamepads, the editor quest jump, open windows, and one
 * skill. Each test sets the static stub fields it needs, and GameTest's constructor resets the
 * language, the editor flag and the save folder before each test.
 */
using System.Linq;
using InControl;
using UnityEngine;
using Xunit;

public class DevicesTests : GameTest
{
	[Fact]
	public void QuestsPerThemeAndThemeOfASkin()
	{
		Assert.Equal(new[] { 10, 19, 19, 21 }, Enumerable.Range(1, 4).Select(DRUtils.getNumberOfQuestPerTheme));
		int quests = -1;
		// quests starts at -1, so the next check shows that the unsupported theme 5 really
		// returned 0 after logging.
		Assert.Contains("[error] getNumberOfQuestPerTheme not implemented for theme : 5", Log(() => quests = DRUtils.getNumberOfQuestPerTheme(5)));
		Assert.Equal(0, quests);
		Assert.Equal(new[] { 1, 4, 2, 5 }, Enumerable.Range(0, 4).Select(skin => DRUtils.getThemeForSkin(2, skin)));
		Assert.Equal(5, DRUtils.getThemeForSkin(0, 3));
		Assert.Equal(3, DRUtils.getThemeForSkin(3, 2));
	}

	[Fact]
	public void BuildTypeQuestLimitAndDescription()
	{
		Assert.Equal(70, DevUtils.getQuestLimitForBuildType());
		Assert.Equal("", DevUtils.getDescriptionForBuildType());
	}

	[Fact]
	public void PlatformIsAndroid()
	{
		Assert.Equal(Platform.ANDROID, DevUtils.getCurrentPlatform());
		Assert.Equal("ANDROID", DevUtils.getPlatformString());
		Assert.True(DevUtils.isMobile() && DevUtils.isSupportingShareTools());
		Assert.False(DevUtils.isConsole() || DevUtils.shouldUseSteam() || DevUtils.IS_F2P || DevUtils.IS_NETWORK_RESTRICTED);
		Assert.False(DevUtils.isInChinese());
		Application.systemLanguage = SystemLanguage.Chinese;
		Assert.True(DevUtils.isInChinese());
	}

	[Fact]
	public void DeviceClassFromScreenMemoryAndCores()
	{
		// The default stub screen gives sqrt(1080² + 2340²) / 400 dpi ≈ 2577.2 / 400 ≈ 6.44
		// inches.
		Assert.Equal(6.44f, DevUtils.DeviceDiagonalSizeInInches(), 2);
		Assert.True(DevUtils.isPhone());
		int width = Screen.width, height = Screen.height, memory = SystemInfo.systemMemorySize, cores = SystemInfo.processorCount;
		// GameTest does not reset Screen or SystemInfo, so the finally block puts them back for
		// later tests.
		try
		{
			// sqrt(2048² + 1536²) = 2560 pixels, and 2560 / 264 dpi ≈ 9.7 inches.
			Screen.width = 2048; Screen.height = 1536; Screen.dpi = 264f;
			Assert.True(DevUtils.isTablet());
			SystemInfo.processorCount = 4; SystemInfo.systemMemorySize = 4096;
			Assert.True(DevUtils.isPowerfulDevice());
			SystemInfo.systemMemorySize = 2048;
			Assert.False(DevUtils.isPowerfulDevice());
			SystemInfo.systemMemorySize = 4096; SystemInfo.processorCount = 1;
			Assert.False(DevUtils.isPowerfulDevice());
			SystemInfo.processorCount = 4;
			// These are the same 4 cores and 4096 MB that passed above, so only the editor flag
			// turns the answer false.
			Application.isEditor = true;
			Assert.False(DevUtils.isPowerfulDevice());
			// 30 is the SDK_INT held by default in the AndroidJNI stub.
			Assert.Equal(30, DevUtils.GetAndroidSDKLevel());
		}
		finally
		{
			Screen.width = width; Screen.height = height; Screen.dpi = 400f;
			SystemInfo.systemMemorySize = memory; SystemInfo.processorCount = cores;
		}
	}

	[Fact]
	public void GamepadPresence()
	{
		Assert.False(DevUtils.hasAGamePad());
		InputManager.AttachDevice(new InputDevice("Pad"));
		Assert.True(DevUtils.hasAGamePad());
		// InputManager.Devices is static, and GameTest does not clear it.
		InputManager.Devices.Clear();
	}

	[Fact]
	public void EditorQuestJumpSavesEveryEarlierQuestOnce()
	{
		DevUtils.setCurrentQuestId(3);
		Assert.Equal(0, PlayerModel.Instance.player.currentQuestNumber);
		Assert.Empty(PlayerModel.Instance.player.questFinishedList);
		// Outside the editor the jump above changed nothing. In the editor, jumping to 2 and then
		// to 3 must still leave quests 0, 1 and 2 once each, because saveQuestFinished skips a
		// questId that is already listed.
		Application.isEditor = true;
		DevUtils.setCurrentQuestId(2);
		DevUtils.setCurrentQuestId(3);
		Assert.Equal(3, PlayerModel.Instance.player.currentQuestNumber);
		Assert.Equal(new[] { 0, 1, 2 }, new PlayerModel().player.questFinishedList.Select(q => q.questId));
	}

	[Fact]
	public void OpenWindowsAndTooltips()
	{
		HelpWindow[] pages = Example.BuildHelpWindows();
		GameObject feedback = new GameObject("feedback") { tag = "feedbackWindow" };
		feedback.SetActive(false);
		new GameObject("tooltip").tag = "hoverInformation";
		Assert.True(DevUtils.hasAnyHelpModalOpen());
		Assert.False(DevUtils.isFeedbackWindowOpen());
		pages[0].gameObject.SetActive(false);
		feedback.SetActive(true);
		Assert.False(DevUtils.hasAnyHelpModalOpen());
		Assert.True(DevUtils.isFeedbackWindowOpen());
		DevUtils.closeAllTooltips();
		// The stub's tag search leaves out both removed and inactive objects.
		Assert.Empty(GameObject.FindGameObjectsWithTag("hoverInformation"));
		Assert.Equal("Hros1lpe_v1.2", DevUtils.RemoveSpecialCharacters("Héros #1: l'épée_v1.2!"));
	}

	[Fact]
	public void ResistanceToDrunk()
	{
		Warrior[] team = RecruitTeam();
		Assert.True(SkillsServices.resistToDrunk(team[3]));
		Assert.False(SkillsServices.resistToDrunk(team[0]));
	}
}
