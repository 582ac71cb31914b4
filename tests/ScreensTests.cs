/*
 * Tests the help, fight-history and win screens by building them through Example helpers, stepping
 * the engine one frame at a time with EngineHost.Frame, and checking the GameObjects, UI
 * components and singletons they change. RecruitTeam, Log and Inventory come from the GameTest
 * base. FightModel, PlayerModel and DungeonModel are shared singletons: each test sets the fields
 * it needs before it builds a screen. The win tests also check which scene is active, because
 * leaving a fight means a scene load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreensTests : GameTest
{
	[Fact]
	public void HelpWindowPages()
	{
		HelpWindow[] pages = Example.BuildHelpWindows();
		// One frame must run before the asserts, so the pages can set up their buttons and blur.
		EngineHost.Frame();
		HelpWindowButton first = pages[0].transform.Find("buttons").GetComponent<HelpWindowButton>();
		HelpWindowButton second = pages[1].transform.Find("buttons").GetComponent<HelpWindowButton>();
		Assert.Equal(ConstantsDR.blurColor, pages[0].transform.Find("blur").GetComponent<Image>().color);
		Assert.False(first.previousButton.GetComponent<Button>().interactable);

		// Next hides the current page, shows the next one and plays the click sound. On the first
		// page, Previous stays disabled.
		first.Next();
		EngineHost.Frame();
		Assert.Equal("sounds/button_click", SoundHelper.Instance.GetComponent<AudioSource>().clip.name);
		Assert.Equal(new[] { false, true }, pages.Select(p => p.gameObject.activeSelf));
		Assert.True(second.previousButton.GetComponent<Button>().interactable);
		second.Previous();
		Assert.Equal(new[] { true, false }, pages.Select(p => p.gameObject.activeSelf));
		// OnMouseUp on a page's buttons has the same effect as Next: page 1 is shown again.
		first.OnMouseUp();
		Assert.True(pages[1].gameObject.activeSelf);
		// Calling Next on the last page closes every page, so no help modal is left open.
		second.Next();
		Assert.False(DevUtils.hasAnyHelpModalOpen());
		pages[0].gameObject.SetActive(true);
		first.Close();
		Assert.False(pages[0].gameObject.activeSelf);
		// The flag passes to all three tutorial buttons: previous, next and pass.
		first.setNotInOverlay(true);
		Assert.True(new[] { first.previousButton, first.nextButton, first.passButton }.All(b => b.GetComponent<TutoButton>().notInOverlay));
	}

	[Fact]
	public void FightHistoryShowsEachKindOfTurnMostRecentFirst()
	{
		RecruitTeam();
		HistoryPanel panel = Example.BuildHistoryPanel();
		FightModel.Instance.historyList = Example.BuildHistory();
		// loadHistory builds the rows from historyList. The list in `expected` runs from the most
		// recent turn to the oldest.
		panel.loadHistory();
		string[] expected = {
			"Necromancer casts Heal:",
			"    Parry! Archer took 8 damage",
			"    Necromancer gains Strength (2 turns)",
			"    Goblin comes to the fight",
			"    Skeleton comes back to life with 40 life |",
			"Archer resists Stun",
			"Poison: Necromancer took 5 damage |",
			"Rat is stunned |",
			"Rat wakes up |",
			"Mage drinks Healing potion:",
			"    Mage is healed by 25 |",
			"Archer changes position",
			"Archer switches position with Mage",
			"Mage casts Fireball:",
			"    Critical! Rat took 30 damage",
			"    Necromancer took 12 damage",
			"    Necromancer suffers Poison (3 turns) |",
		};
		Assert.Equal(expected, Example.HistoryRows());
		// Index 6 is the "Poison: Necromancer took 5 damage" row. Damage from an effect takes the
		// LIFE theme color, and the row sits under the panel's list container.
		HistoryRow poisonRow = GameObject.FindGameObjectsWithTag("historyRow")[6].GetComponent<HistoryRow>();
		Assert.Equal(TextThemeColor.LIFE, poisonRow.spellLaunchText.GetComponent<TextWithColorTheme>().themeColor);
		Assert.Equal(panel.historyListContainer.transform, poisonRow.transform.parent);
		// a text the strings file lacks shows its key
		Assert.Equal("BURN", Strings.Get("BURN"));

		// A second load gives the same rows, which shows the old rows are replaced and not
		// appended to.
		panel.loadHistory();
		Assert.Equal(expected, Example.HistoryRows());
		panel.close();
		Assert.False(panel.gameObject.activeSelf);
	}

	[Fact]
	public void HistoryOfATurnWithoutSpellLogsAndStops()
	{
		Warrior[] team = RecruitTeam();
		HistoryPanel panel = Example.BuildHistoryPanel();
		FightModel.Instance.historyList.Clear();
		FightModel.Instance.historyList.Add(new FightHistoryTurn { launcher = new Fighter { warrior = team[0] } });
		// The turn has a launcher but no spell. It logs an error with the launcher's name (team[0]
		// is the Gladiator), and only one empty row is left.
		Assert.Contains("[error] problem with spell for launcher : Gladiator", Log(panel.loadHistory));
		Assert.Equal(new[] { "" }, Example.HistoryRows());
	}

	[Fact]
	public void WinWindowGivesGoldExpAndDrops()
	{
		Warrior[] team = RecruitTeam();
		InventoryService.AddItem(5);
		TeamService.EquipItemOnWarrior(5, team[0], Place.LEFT_HAND);
		// A warrior with zero life earns no exp, so his end-fight entry shows "+0" and a greyed
		// face.
		team[2].life = 0;
		WinWindow win = Example.BuildWinWindow();
		EngineHost.Frame();
		Assert.False(win.heroicKey.activeSelf);
		Assert.False(FightModel.Instance.fightMain.fighters.activeSelf);

		// Item 5 is in the left hand, so gold comes to 45. The GoldBonus theory gets 30 for the
		// same kind of fight without it. The four living warriors get 52 exp each.
		win.applyWin(Example.Monsters(0, 0, 2));
		Assert.Equal(45, PlayerModel.Instance.player.gold);
		Assert.Equal(new[] { 52, 52, 0, 52, 52 }, team.Select(w => w.exp));
		Assert.Equal("+0", win.prefabCharEndFightList[2].GetComponent<Text>().text);
		Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1f), win.prefabCharEndFightList[2].transform.Find("Char face").GetComponent<Image>().color);
		Assert.True(PlayerModel.Instance.player.firstMobKilled);
		Assert.Equal("2x1 1x2", Inventory());

		// the pad's A waits for the same one-second guard as the valid button
		EngineHost.PressKey(KeyCode.JoystickButton0);
		EngineHost.Frame();
		EngineHost.ReleaseKey(KeyCode.JoystickButton0);
		// After only one frame the guard has not passed, so the scene stays "Test".
		Assert.Equal("Test", SceneManager.GetActiveScene().name);
		Assert.Equal(new[] { "sprites/items/2 x1", "sprites/items/1 x2" }, win.dropContainer.GetComponent<DropContainer>().dropSlots
			.Where(s => s.activeSelf).Select(s => s.GetComponent<Image>().sprite.name + " " + s.transform.Find("number").GetComponent<Text>().text));
		AudioSource coins = win.goldAudioSource.GetComponent<AudioSource>();
		Assert.Equal("sounds/coins", coins.clip.name);
		// The gold text counts up from 0 one frame at a time while the coin sound plays. By frame
		// 59 it reads 33. By frame 82 it has reached 45, the sound has stopped, and only then is
		// the valid button enabled.
		Assert.Equal("0", win.goldText.text);
		for (int frame = 2; frame <= 59; frame++)
			EngineHost.Frame();
		Assert.Equal("33", win.goldText.text);
		Assert.True(coins.isPlaying);
		Assert.False(win.validButton.interactable);
		for (int frame = 60; frame <= 82; frame++)
			EngineHost.Frame();
		Assert.Equal("45", win.goldText.text);
		Assert.False(coins.isPlaying);
		Assert.True(win.validButton.interactable);

		win.displayHeroicKey();
		Assert.True(win.heroicKey.activeSelf);
		win.finishFight();
		Assert.True(FightModel.Instance.fightMain.loadingMask.activeSelf);
		Assert.Equal("Exploration", SceneManager.GetActiveScene().name);
	}

	[Theory]
	[InlineData(false, 30)]
	[InlineData(true, 45)]
	public void GoldBonusAppliesOnceToAllMonsters(bool withLuckyShield, int gold)
	{
		Warrior[] team = RecruitTeam();
		if (withLuckyShield)
		{
			InventoryService.AddItem(5);
			TeamService.EquipItemOnWarrior(5, team[0], Place.LEFT_HAND);
		}
		// The bonus multiplies the fight's total once: 30 becomes 45. It does not round each
		// monster's gold.
		Example.BuildWinWindow().applyWin(Example.Monsters(0, 1, 2));
		Assert.Equal(gold, PlayerModel.Instance.player.gold);
	}

	[Theory]
	[InlineData(DungeonType.INFINITE, 10)]
	[InlineData(DungeonType.PIRATE, 10)]
	[InlineData(DungeonType.TEST_IT, 0)]
	public void WinPerDungeonTypeAndPadALeavesTheFight(DungeonType dungeonType, int gold)
	{
		Warrior[] team = RecruitTeam();
		// the tutorial adds no drops, so it keeps the first drop for a later fight
		PlayerModel.Instance.player.firstMobKilled = dungeonType != DungeonType.TEST_IT;
		DungeonModel.Instance.dungeonType = dungeonType;
		WinWindow win = Example.BuildWinWindow();
		EngineHost.Frame();
		// INFINITE and PIRATE give 10 gold, a 1x1 drop and 20 exp. TEST_IT gives nothing and
		// leaves firstMobKilled false.
		win.applyWin(Example.Monsters(0));
		Assert.Equal(gold, PlayerModel.Instance.player.gold);
		Assert.Equal(gold == 0 ? "" : "1x1", Inventory());
		Assert.Equal(gold == 0 ? 0 : 20, team[0].exp);
		Assert.Equal(gold != 0, PlayerModel.Instance.player.firstMobKilled);

		// A new window in the Fight scene, with no applyWin called, goes to Exploration when the
		// pad's A is pressed after one frame.
		SceneManager.LoadScene("Fight");
		win = Example.BuildWinWindow();
		EngineHost.Frame();
		EngineHost.PressKey(KeyCode.JoystickButton0);
		EngineHost.Frame();
		EngineHost.ReleaseKey(KeyCode.JoystickButton0);
		Assert.Equal("Exploration", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void DropBonusesOfTalentAndHeroicMode()
	{
		Warrior[] team = RecruitTeam();
		PlayerModel.Instance.player.firstMobKilled = true;
		DungeonModel.Instance.isHeroic = true;
		// the bow drops at a rate of 20: 70 with the talent, 105 in heroic mode, so every time
		team[1].talentList.Add(new Talent("INCREASE_DROPS", 250f));
		// Ten monsters of type 3 each drop one item, for 3x10.
		Example.BuildWinWindow().applyWin(Example.Monsters(3, 3, 3, 3, 3, 3, 3, 3, 3, 3));
		Assert.Equal("3x10", Inventory());
	}
}
