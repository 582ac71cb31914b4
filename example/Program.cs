// The start: a short program that does the engine's part for the project's scripts. It builds the
// objects that the scenes would hold, steps frames, presses keys and the pad's A, clicks buttons as a
// player would, and prints what each screen shows. The scene-building methods are public so that
// the tests build the very same scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using InControl;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
	/// <summary>
	/// Runs one numbered section after another, and the order matters. Each section prints what it
	/// reads. The PlayerModel, FightModel and DungeonModel singletons carry state forward, so the
	/// team recruited in sections 11 and 12 is the team that the equipment, history and win-window
	/// sections use.
	/// </summary>
	public static void Main()
	{
		// Points the save directory at a fresh temp folder before PlayerModel is first touched.
		// PlayerModel's constructor loads player, settings, team and bench JSON from there, and
		// with no files yet each one starts as a new object.
		Application.persistentDataPath = Directory.CreateTempSubdirectory("save").FullName;
		// Builds the SoundHelper object up front, so it exists before the help pages are clicked.
		// Section 7 reads the clip name from SoundHelper.Instance's AudioSource.
		BuildSoundHelper();

		Title("1. Quests per theme and theme of a skin");
		// Enumerable.Range(1, 4) yields themes 1 to 4, the same ids as ConstantsDR's THEME_FOREST
		// to THEME_CRYPT. Theme 9 below probes an id outside them.
		Print("quests per theme 1..4", string.Join(", ", Enumerable.Range(1, 4).Select(DRUtils.getNumberOfQuestPerTheme)));
		Print("quests of theme 9", DRUtils.getNumberOfQuestPerTheme(9));
		Print("theme of class 2 skins 0..3", string.Join(", ", Enumerable.Range(0, 4).Select(s => DRUtils.getThemeForSkin(2, s))));

		Title("2. Build type");
		Print("quest limit", DevUtils.getQuestLimitForBuildType());
		Print("description", "\"" + DevUtils.getDescriptionForBuildType() + "\"");

		Title("3. Platform");
		Print("platform", DevUtils.getCurrentPlatform() + " / " + DevUtils.getPlatformString());
		Print("mobile, console, steam, share tools", DevUtils.isMobile() + ", " + DevUtils.isConsole() + ", " + DevUtils.shouldUseSteam() + ", " + DevUtils.isSupportingShareTools());
		Print("F2P, network restricted, chinese", DevUtils.IS_F2P + ", " + DevUtils.IS_NETWORK_RESTRICTED + ", " + DevUtils.isInChinese());

		Title("4. Device class");
		Print("phone screen", DevUtils.DeviceDiagonalSizeInInches() + " in, tablet " + DevUtils.isTablet() + ", phone " + DevUtils.isPhone());
		// These values give a pixel diagonal of sqrt(2048² + 1536²) = 2560, which at 264 dpi is
		// about 9.7 inches. The screen before this line is the host's default.
		Screen.width = 2048; Screen.height = 1536; Screen.dpi = 264f;
		Print("tablet screen", DevUtils.DeviceDiagonalSizeInInches() + " in, tablet " + DevUtils.isTablet() + ", phone " + DevUtils.isPhone());
		Print("this machine powerful", DevUtils.isPowerfulDevice() + " (" + SystemInfo.processorCount + " cores, " + SystemInfo.systemMemorySize + " MB)");
		// Set only after the machine's real cores and memory have been printed, so the next line
		// shows the same check on a 1024 MB device. The value stays for the rest of the run.
		SystemInfo.systemMemorySize = 1024;
		Print("1 GB device powerful", DevUtils.isPowerfulDevice());
		Print("Android SDK level", DevUtils.GetAndroidSDKLevel());

		Title("5. Gamepad");
		Print("gamepad", DevUtils.hasAGamePad());
		// hasAGamePad is asked once before and once after a device is attached, so the two prints
		// can be compared.
		InputManager.AttachDevice(new InputDevice("Wireless pad"));
		Print("gamepad after plugging one in", DevUtils.hasAGamePad());

		Title("6. Editor quest jump");
		// Called twice with the same quest: first with isEditor false, then wrapped in isEditor
		// true.
		DevUtils.setCurrentQuestId(4);
		Print("outside the editor: quest, finished", PlayerModel.Instance.player.currentQuestNumber + ", " + PlayerModel.Instance.player.questFinishedList.Count);
		Application.isEditor = true;
		DevUtils.setCurrentQuestId(4);
		// Turned back off at once so that every later section runs as outside the editor.
		Application.isEditor = false;
		Print("in the editor: quest, finished", PlayerModel.Instance.player.currentQuestNumber + ", " + string.Join(" ", PlayerModel.Instance.player.questFinishedList.Select(q => q.questId)));

		Title("7 and 8. Help window, open windows and tooltips");
		HelpWindow[] pages = BuildHelpWindows();
		// An object tagged "hoverInformation" stands for an open tooltip. That gives the tooltip
		// count and CloseTooltips below something to find.
		new GameObject("tooltip").tag = "hoverInformation";
		EngineHost.Frame();
		// "buttons" is the child name that BuildHelpWindows gives each page's HelpWindowButton.
		HelpWindowButton firstButtons = pages[0].transform.Find("buttons").GetComponent<HelpWindowButton>();
		Print("blur colour", pages[0].transform.Find("blur").GetComponent<Image>().color);
		Print("previous button of page 1 interactable", firstButtons.previousButton.GetComponent<Button>().interactable);
		Print("help open, feedback open", DevUtils.hasAnyHelpModalOpen() + ", " + DevUtils.isFeedbackWindowOpen());
		// Page 1's nextWindow is page 2, which BuildHelpWindows left inactive. The print after the
		// frame shows both pages' active flags.
		firstButtons.Next();
		EngineHost.Frame();
		Print("after Next: page 1, page 2, sound", pages[0].gameObject.activeSelf + ", " + pages[1].gameObject.activeSelf + ", " + SoundHelper.Instance.GetComponent<AudioSource>().clip.name);
		HelpWindowButton secondButtons = pages[1].transform.Find("buttons").GetComponent<HelpWindowButton>();
		Print("previous button of page 2 interactable", secondButtons.previousButton.GetComponent<Button>().interactable);
		// Page 2's previousWindow is page 1, the only previous link that BuildHelpWindows sets.
		secondButtons.Previous();
		Print("after Previous: page 1, page 2", pages[0].gameObject.activeSelf + ", " + pages[1].gameObject.activeSelf);
		firstButtons.OnMouseUp();
		secondButtons.setNotInOverlay(true);
		Print("click then not in overlay: page 2, overlay flag", pages[1].gameObject.activeSelf + ", " + secondButtons.nextButton.GetComponent<TutoButton>().notInOverlay);
		// Page 2 has no nextWindow, so it is the last page. HelpWindow.next on such a page only
		// deactivates it.
		secondButtons.Next();
		Print("Next on the last page: help open", DevUtils.hasAnyHelpModalOpen());
		// Page 1 is switched back on so that Close has an open page to act on.
		pages[0].gameObject.SetActive(true);
		firstButtons.Close();
		Print("Close: help open", DevUtils.hasAnyHelpModalOpen());
		// C# evaluates the concatenation left to right. The tooltip count is therefore taken
		// before CloseTooltips runs, and CloseTooltips then returns the count left afterwards.
		Print("tooltips before, after closeAllTooltips", GameObject.FindGameObjectsWithTag("hoverInformation").Length + ", " + CloseTooltips());
		Print("RemoveSpecialCharacters", DevUtils.RemoveSpecialCharacters("Héros #1: l'épée_v1.2!"));

		Title("10. Shortcuts");
		// The two camera bindings are read under French as the system language. English is
		// restored at the end of this section.
		Application.systemLanguage = SystemLanguage.French;
		Print("camera top, camera left (French)", ShortcutsService.Get(ShortcutAction.CAMERA_TOP).key1 + ", " + ShortcutsService.Get(ShortcutAction.CAMERA_LEFT).key1);
		Print("bindings", ShortcutsService.GetShortcutList().Count);
		ShortcutsService.SaveOrEditShortcut(new PlayerShortcut { action = ShortcutAction.SKILL_1, key1 = KeyCode.LeftControl, key2 = KeyCode.Keypad1 });
		Print("SKILL_1 now", ShortcutsService.Get(ShortcutAction.SKILL_1).key1 + "+" + ShortcutsService.Get(ShortcutAction.SKILL_1).key2);
		// A new PlayerModel, not the shared Instance, reads settings.json from disk again, so this
		// shows what was saved rather than the object in memory. Single throws unless exactly one
		// SKILL_1 entry exists.
		PlayerShortcut saved = new PlayerModel().settings.shortcutList.Single(s => s.action == ShortcutAction.SKILL_1);
		Print("SKILL_1 read back from the save", saved.key1 + "+" + saved.key2);
		Print("Exist D, Exist Q, Exist RightShift+Z", ShortcutsService.Exist(new PlayerShortcut { key1 = KeyCode.D }) + ", " + ShortcutsService.Exist(new PlayerShortcut { key1 = KeyCode.Q }) + ", " + ShortcutsService.Exist(new PlayerShortcut { key1 = KeyCode.RightShift, key2 = KeyCode.Z }));
		// Both keys of SPELL_2 are pressed in the same frame. Held and pressed are then asked
		// before the frame is stepped.
		EngineHost.PressKey(KeyCode.LeftShift);
		EngineHost.PressKey(KeyCode.Z);
		Print("Shift+Z held: SPELL_2 held, pressed", ShortcutsService.doesShortcutPressedInContinueByPlayer(ShortcutAction.SPELL_2) + ", " + ShortcutsService.doesShortcutPressedByPlayer(ShortcutAction.SPELL_2));
		EngineHost.Frame();
		// The keys are released after one frame, queried, and then queried again one frame later,
		// so that a press seen in one frame can be told apart from the next frame.
		EngineHost.ReleaseKey(KeyCode.LeftShift);
		EngineHost.ReleaseKey(KeyCode.Z);
		Print("both released: SPELL_2 pressed, CAMERA_TOP pressed", ShortcutsService.doesShortcutPressedByPlayer(ShortcutAction.SPELL_2) + ", " + ShortcutsService.doesShortcutPressedByPlayer(ShortcutAction.CAMERA_TOP));
		EngineHost.Frame();
		Print("next frame: SPELL_2 pressed", ShortcutsService.doesShortcutPressedByPlayer(ShortcutAction.SPELL_2));
		Application.systemLanguage = SystemLanguage.English;

		Title("11 and 12. Team");
		BuildExploration();
		// class, asked position: the Barbarian asks for a taken slot, the Thief for the bench
		foreach (int[] recruit in new[] { new[] { 0, 0 }, new[] { 1, 1 }, new[] { 2, 2 }, new[] { 3, 1 }, new[] { 4, -1 }, new[] { 5, 4 } })
		{
			// Each pair is a class id and the position asked for; the foreach line's comment names
			// which asks are for a taken slot and for the bench. Bench membership is decided by
			// looking the warrior up in the bench list.
			Warrior warrior = TeamService.recruteCharacter(recruit[0], recruit[1]);
			Print("recruit " + Strings.Get(warrior.getNameKey()) + " at " + recruit[1], "position " + warrior.position + (PlayerModel.Instance.bench.warriorList.Contains(warrior) ? " on the bench" : " in the team"));
		}
		Print("recruit Gladiator again", TeamService.recruteCharacter(0, 3) == null ? "refused" : "accepted");
		// EarlyAccessFixShortcut.updateNumberOfCharacters sets numberOfCharacters to team count
		// plus bench count. Printing the three numbers side by side shows whether they agree.
		Print("team, bench, characters", TeamService.GetWarriorList().Count + ", " + PlayerModel.Instance.bench.warriorList.Count + ", " + PlayerModel.Instance.player.numberOfCharacters);
		Print("active", string.Join(", ", TeamService.GetActiveWarriorList().Select(w => Strings.Get(w.getNameKey()))));
		Print("team full, position 4 free", TeamService.isTeamFull() + ", " + TeamService.isPositionFree(4));
		// Counts only active face slots. Lists the text of only the active skills-bar slots.
		Print("faces in the right menu, skills bar", PlayerModel.Instance.menusInstance.rightMenu.faceSlots.Count(f => f.gameObject.activeSelf) + ", " + string.Join(" ", PlayerModel.Instance.exploMain.skillsBar.GetComponent<SkillsBar>().warriorSlots.Where(s => s.gameObject.activeSelf).Select(s => s.text)));
		Print("face of class 1, token face, leader", TeamService.getFaceOfClasse(1) + ", " + TeamService.getFaceForToken() + ", " + Strings.Get(TeamService.getLeader().getNameKey()));
		Print("resists drunk: Barbarian, Gladiator", SkillsServices.resistToDrunk(TeamService.GetWarriorOfClass(3)) + ", " + SkillsServices.resistToDrunk(TeamService.GetWarriorOfClass(0)));
		// A new PlayerModel reads team.json from disk again, showing the saved team rather than
		// the one in memory.
		Print("saved team read back", string.Join(", ", new PlayerModel().team.warriorList.Select(w => Strings.Get(w.getNameKey()))));

		Title("13. Equipment");
		Warrior gladiator = TeamService.GetWarriorOfClass(0);
		foreach (int itemId in new[] { 1, 2, 3, 4, 5, 6 })
			InventoryService.AddItem(itemId);
		// Item 9 is not among the six ids added to the inventory just above. Items 2, 5 and 1 are
		// then each tried in the weapon slot before 5 goes to the left hand.
		TeamService.EquipItemOnWarrior(9, gladiator, Place.WEAPON);
		TeamService.EquipItemOnWarrior(2, gladiator, Place.WEAPON);
		TeamService.EquipItemOnWarrior(5, gladiator, Place.WEAPON);
		TeamService.EquipItemOnWarrior(1, gladiator, Place.WEAPON);
		TeamService.EquipItemOnWarrior(5, gladiator, Place.LEFT_HAND);
		PrintEquipment(gladiator, "sword and shield");
		TeamService.EquipItemOnWarrior(4, gladiator, Place.WEAPON);
		PrintEquipment(gladiator, "great axe (two-handed)");
		// The BOW_LOVER talent is added straight to the list, before the bow (3) and the sword (1)
		// in the left hand are equipped.
		gladiator.talentList.Add(new Talent("BOW_LOVER", 0f));
		TeamService.EquipItemOnWarrior(3, gladiator, Place.WEAPON);
		TeamService.EquipItemOnWarrior(1, gladiator, Place.LEFT_HAND);
		PrintEquipment(gladiator, "Bow Lover: bow and sword in the left hand");
		TeamService.EquipItemOnWarrior(6, gladiator, Place.WEAPON);
		PrintEquipment(gladiator, "Bow Lover: dagger replaces the bow");
		// The weapon is taken off before the shield (5) goes back to the left hand.
		TeamService.UnequipItemOnWarrior(Place.WEAPON, gladiator);
		TeamService.EquipItemOnWarrior(5, gladiator, Place.LEFT_HAND);
		PrintEquipment(gladiator, "unequipped, shield again");

		Title("9. Fight history");
		HistoryPanel historyPanel = BuildHistoryPanel();
		// The fight's history is replaced by BuildHistory's turns, which rely on the team
		// recruited above.
		FightModel.Instance.historyList = BuildHistory();
		historyPanel.loadHistory();
		foreach (string row in HistoryRows())
			Console.WriteLine("  " + row);
		// loadHistory is called a second time and the rows are counted again, so the two counts
		// show whether reopening adds rows.
		historyPanel.loadHistory();
		Print("rows after reopening", HistoryRows().Count);
		historyPanel.close();
		Print("panel open after close", historyPanel.gameObject.activeSelf);

		Title("14. Win window");
		// The class 2 warrior is at zero life when this win window is built.
		TeamService.GetWarriorOfClass(2).life = 0;
		WinWindow win = BuildWinWindow();
		EngineHost.Frame();
		Print("heroic key, fighters shown", win.heroicKey.activeSelf + ", " + FightModel.Instance.fightMain.fighters.activeSelf);
		// Three MonsterInPosition entries with ids 0, 0 and 1; the same monster appears twice.
		win.applyWin(Monsters(0, 0, 1));
		foreach (GameObject slot in win.prefabCharEndFightList.Where(s => s.activeSelf))
			Print("  " + slot.name, slot.GetComponent<Text>().text + " exp, face " + slot.transform.Find("Char face").GetComponent<Image>().color);
		// Steps 82 frames and prints on frames where frame % 20 == 1 (1, 21, 41, 61) and on 80, 81
		// and 82.
		for (int frame = 1; frame <= 82; frame++)
		{
			EngineHost.Frame();
			if (frame % 20 == 1 || frame > 79)
				Print("frame " + frame + ": gold counter, coin sound, valid button", win.goldText.text + ", " + win.goldAudioSource.GetComponent<AudioSource>().isPlaying + ", " + win.validButton.interactable);
		}
		Print("drops shown", string.Join(", ", win.dropContainer.GetComponent<DropContainer>().dropSlots.Where(s => s.activeSelf).Select(s => s.GetComponent<Image>().sprite.name + " " + s.transform.Find("number").GetComponent<Text>().text)));
		Print("player gold, inventory", PlayerModel.Instance.player.gold + ", " + string.Join(" ", PlayerModel.Instance.player.inventory.Select(d => d.itemId + "x" + d.number)));
		win.displayHeroicKey();
		Print("heroic key after displayHeroicKey", win.heroicKey.activeSelf);
		win.finishFight();
		Print("valid button clicked: scene", SceneManager.GetActiveScene().name);
		// Each dungeon type gets a fresh window, and with it a fresh FightMain in FightModel, with
		// one monster of id 3. isHeroic is true only for PIRATE. The gold printed is the player's
		// gold after applyWin minus before.
		foreach (DungeonType dungeonType in new[] { DungeonType.INFINITE, DungeonType.PIRATE, DungeonType.TEST_IT })
		{
			DungeonModel.Instance.dungeonType = dungeonType;
			DungeonModel.Instance.isHeroic = dungeonType == DungeonType.PIRATE;
			int goldBefore = PlayerModel.Instance.player.gold;
			win = BuildWinWindow();
			EngineHost.Frame();
			win.applyWin(Monsters(3));
			Print(dungeonType + (DungeonModel.Instance.isHeroic ? " heroic" : "") + ": gold won, counter target", (PlayerModel.Instance.player.gold - goldBefore) + ", " + win.targetGold);
		}
		// The A press is made in the first frame after the last window was built, the TEST_IT one.
		// The same press is made again after EngineHost.Frame(1f), and both times the loading mask
		// is read.
		EngineHost.PressKey(KeyCode.JoystickButton0);
		EngineHost.Frame();
		EngineHost.ReleaseKey(KeyCode.JoystickButton0);
		Print("pad's A pressed at once: loading mask", FightModel.Instance.fightMain.loadingMask.activeSelf);
		EngineHost.Frame(1f);
		EngineHost.PressKey(KeyCode.JoystickButton0);
		EngineHost.Frame();
		// A new PlayerModel reads player.json, so the gold shown is the saved value.
		Print("pad's A pressed a second later: loading mask, scene, player gold read back", FightModel.Instance.fightMain.loadingMask.activeSelf + ", " + SceneManager.GetActiveScene().name + ", " + new PlayerModel().player.gold);
	}

	/// <summary>
	/// A blank line goes before each heading to separate sections.
	/// </summary>
	static void Title(string title) { Console.WriteLine(); Console.WriteLine("== " + title); }
	/// <summary>
	/// The value goes through string concatenation, so a null value prints as empty.
	/// </summary>
	static void Print(string what, object value) { Console.WriteLine(what + ": " + value); }

	/// <summary>
	/// Returns the number of "hoverInformation" objects still found after closeAllTooltips.
	/// </summary>
	static int CloseTooltips()
	{
		DevUtils.closeAllTooltips();
		return GameObject.FindGameObjectsWithTag("hoverInformation").Length;
	}

	static void PrintEquipment(Warrior warrior, string what)
	{
		// GameModel.getItem returns null for an unknown id, and reading .name on it would then
		// throw. Inventory stacks print as id x count.
		Print(what, string.Join(", ", warrior.equipement.Select(e => e.place + " " + Strings.Get(GameModel.Instance.getItem(e.itemId).name)))
			+ "; life " + warrior.maxLife + ", gold bonus " + warrior.goldBonus + "; inventory " + string.Join(" ", PlayerModel.Instance.player.inventory.Select(d => d.itemId + "x" + d.number)));
	}

	/// <summary>
	/// With a null parent, SetParent leaves the object at the scene root. The Build methods rely on
	/// this for their top-level objects.
	/// </summary>
	public static GameObject Node(Transform parent, string name)
	{
		GameObject node = new GameObject(name);
		node.transform.SetParent(parent);
		return node;
	}

	/// <summary>
	/// Creates the named child through Node, then adds one component of type T and returns it.
	/// </summary>
	public static T Child<T>(Transform parent, string name) where T : Component, new() { return Node(parent, name).AddComponent<T>(); }

	/// <summary>
	/// One MonsterInPosition per id, keeping order and duplicates. No ids gives an empty list.
	/// </summary>
	public static List<MonsterInPosition> Monsters(params int[] monsterIds)
	{
		return monsterIds.Select(id => new MonsterInPosition { monsterId = id }).ToList();
	}

	public static SoundHelper BuildSoundHelper()
	{
		// The AudioSource is added first, so it is already on the object when SoundHelper is
		// added.
		GameObject sound = new GameObject("SoundHelper");
		sound.AddComponent<AudioSource>();
		return sound.AddComponent<SoundHelper>();
	}

	/// <summary>Two help pages: the first active, the second shown by its Next button.</summary>
	public static HelpWindow[] BuildHelpWindows()
	{
		HelpWindow[] pages = new HelpWindow[2];
		for (int i = 0; i < 2; i++)
		{
			// Each page is tagged "helpWindow". It holds a "blur" Image with HelpBlur and a
			// "buttons" HelpWindowButton. That object carries a paginator with previous, next and
			// pass buttons, each with a TutoButton.
			pages[i] = Child<HelpWindow>(null, "HelpPage" + (i + 1));
			pages[i].gameObject.tag = "helpWindow";
			Node(pages[i].transform, "blur").AddComponent<Image>().gameObject.AddComponent<HelpBlur>();
			HelpWindowButton buttons = Child<HelpWindowButton>(pages[i].transform, "buttons");
			Transform paginator = Node(buttons.transform, "paginatorContainer").transform;
			buttons.previousButton = Child<Button>(paginator, "previousButton").gameObject;
			buttons.nextButton = Child<Button>(paginator, "nextButton").gameObject;
			buttons.passButton = Child<Button>(paginator, "passButton").gameObject;
			foreach (GameObject button in new[] { buttons.previousButton, buttons.nextButton, buttons.passButton })
				button.AddComponent<TutoButton>();
		}
		// Only two links are set. Page 1's previousWindow and page 2's nextWindow stay null, and
		// HelpWindow.previous on page 1 would throw on the null.
		pages[0].nextWindow = pages[1].gameObject;
		pages[1].previousWindow = pages[0].gameObject;
		// Page 2 starts inactive, so only page 1 shows until Next is used.
		pages[1].gameObject.SetActive(false);
		return pages;
	}

	/// <summary>The exploration's skills bars and right menu, handed to PlayerModel as the exploration scene does.</summary>
	public static ExploMain BuildExploration()
	{
		ExploMain explo = Child<ExploMain>(null, "ExploMain");
		explo.skillsBar = Node(explo.transform, "skillsBar");
		explo.skillsBarDetailedForGamePad = Node(explo.transform, "skillsBarDetailedForGamePad");
		// Both bars get five Text slots named slot0 to slot4.
		foreach (GameObject bar in new[] { explo.skillsBar, explo.skillsBarDetailedForGamePad })
			bar.AddComponent<SkillsBar>().warriorSlots = Enumerable.Range(0, 5).Select(i => Child<Text>(bar.transform, "slot" + i)).ToList();
		Menus menus = Child<Menus>(null, "Menus");
		menus.rightMenu = Child<RightMenu>(menus.transform, "rightMenu");
		// Five face Images, the same count as the skills-bar slots.
		menus.rightMenu.faceSlots = Enumerable.Range(0, 5).Select(i => Child<Image>(menus.rightMenu.transform, "face" + i)).ToList();
		PlayerModel.Instance.exploMain = explo;
		PlayerModel.Instance.menusInstance = menus;
		return explo;
	}

	/// <summary>The history panel, and the row prefab handed to Resources as "prefabs/fight/historyRowPrefab".</summary>
	public static HistoryPanel BuildHistoryPanel()
	{
		// The row template carries the child fields that HistoryPanel fills. It is tagged
		// "historyRow", the tag HistoryRows searches for.
		HistoryRow row = Child<HistoryRow>(null, "historyRowPrefab");
		row.gameObject.tag = "historyRow";
		row.borderImage = Node(row.transform, "border");
		row.spellTextContainer = Node(row.transform, "spellTextContainer");
		row.spellImage = Child<Image>(row.spellTextContainer.transform, "spellImage");
		row.faceImage = Child<Image>(row.spellTextContainer.transform, "faceImage");
		row.spellLaunchText = Child<Text>(row.spellTextContainer.transform, "spellLaunchText");
		row.spellLaunchText.gameObject.AddComponent<TextWithColorTheme>();
		row.damageTextContainer = Node(row.transform, "damageTextContainer");
		row.damagedFaceImage = Child<Image>(row.damageTextContainer.transform, "damagedFaceImage");
		row.critOrParadeContainer = Node(row.damageTextContainer.transform, "critOrParadeContainer");
		row.critOrParadeImage = Child<Image>(row.critOrParadeContainer.transform, "critOrParadeImage");
		row.effectImage = Child<Image>(row.damageTextContainer.transform, "effectImage");
		row.damageTookText = Child<Text>(row.damageTextContainer.transform, "damageTookText");
		// Registered under the Resources path that the panel loads rows from, so it must be done
		// before loadHistory.
		EngineHost.AddPrefab("prefabs/fight/historyRowPrefab", row.gameObject);

		HistoryPanel panel = Child<HistoryPanel>(null, "HistoryPanel");
		panel.historyListContainer = Node(panel.transform, "historyListContainer");
		return panel;
	}

	/// <summary>The rows of the history panel, top to bottom: the text shown, "|" for a turn's border.</summary>
	public static List<string> HistoryRows()
	{
		// A row shows its spell text when spellTextContainer is active, and otherwise its damage
		// text indented by four spaces. A row with an active border gets " |" added.
		return GameObject.FindGameObjectsWithTag("historyRow").Select(r => r.GetComponent<HistoryRow>())
			.Select(r => (r.spellTextContainer.activeSelf ? r.spellLaunchText.text : "    " + r.damageTookText.text) + (r.borderImage.activeSelf ? " |" : "")).ToList();
	}

	/// <summary>A few turns of a fight of the team against the data file's monsters, oldest first.</summary>
	public static List<FightHistoryTurn> BuildHistory()
	{
		Fighter mage = new Fighter { warrior = TeamService.GetWarriorOfClass(2) };
		Fighter archer = new Fighter { warrior = TeamService.GetWarriorOfClass(1) };
		// Uses entries 0 and 3 of the database's monsterList, so that list needs at least four
		// entries or indexing throws.
		Fighter rat = new Fighter { monster = GameModel.Instance.monsterList[0] };
		Fighter necromancer = new Fighter { monster = GameModel.Instance.monsterList[3] };
		Effect poison = new Effect { name = "POISON", turnDuration = 3 };
		// Covers a crit and a shared poison effect (the same Effect instance in the fireball and
		// in the poison tick of 5). It also covers a switch with and without a second fighter, a
		// potion whose damage of -25 is a heal, sleep, stun, a resisted stun, and a heal turn with
		// parade, buff, invocation and resurrection results.
		return new List<FightHistoryTurn>
		{
			new FightHistoryTurn { launcher = mage, spell = new Spell { name = "SPELL_FIREBALL" }, historyDamageResultList = {
				new HistoryDamageResult { target = rat, damage = 30, crit = true },
				new HistoryDamageResult { target = necromancer, damage = 12, effect = poison } } },
			new FightHistoryTurn { launcher = archer, spell = new Spell { name = "SPELL_SWITCH" }, switchPosition = true, switchFighter1 = archer, switchFighter2 = mage },
			new FightHistoryTurn { launcher = archer, spell = new Spell { name = "SPELL_SWITCH" }, switchPosition = true, switchFighter1 = archer },
			new FightHistoryTurn { launcher = mage, spell = new Spell { name = "SPELL_POTION" }, takePotion = true, potionUsed = GameModel.Instance.getItem(2), historyDamageResultList = {
				new HistoryDamageResult { target = mage, damage = -25 } } },
			new FightHistoryTurn { launcher = rat, effectApplied = new EffectApplied { effect = new Effect { name = "SLEEP" } } },
			new FightHistoryTurn { launcher = rat, effectApplied = new EffectApplied { effect = new Effect { name = "STUN" } } },
			new FightHistoryTurn { launcher = necromancer, effectApplied = new EffectApplied { effect = poison, damage = 5 } },
			new FightHistoryTurn { launcher = archer, effectResisted = new Effect { name = "STUN" } },
			new FightHistoryTurn { launcher = necromancer, spell = new Spell { name = "SPELL_HEAL" }, historyDamageResultList = {
				new HistoryDamageResult { target = archer, damage = 8, parade = true },
				new HistoryDamageResult { target = necromancer, effect = new Effect { name = "STRENGTH", buff = true, turnDuration = 2 } },
				new HistoryDamageResult { target = necromancer, invocationId = 1 },
				new HistoryDamageResult { target = necromancer, resurrectionId = 2, heal = 40 } } },
		};
	}

	/// <summary>The win window with five end-of-fight slots, six drop slots, and the fight's FightMain in FightModel.</summary>
	public static WinWindow BuildWinWindow()
	{
		FightMain fight = Child<FightMain>(null, "Fight");
		fight.fighters = Node(fight.transform, "fighters");
		fight.loadingMask = Node(fight.transform, "loadingMask");
		fight.loadingMask.SetActive(false);
		// Every call replaces FightModel's fightMain with a new one, with fighters shown and the
		// loading mask hidden.
		FightModel.Instance.fightMain = fight;

		WinWindow win = Child<WinWindow>(null, "WinWindow");
		win.validButton = Child<Button>(win.transform, "validButton");
		win.goldText = Child<Text>(win.transform, "goldText");
		win.heroicKey = Node(win.transform, "heroicKey");
		win.goldAudioSource = Child<AudioSource>(win.transform, "coins").gameObject.AddComponent<SoundPlayer>();
		// Five slots, each with a Text and a "Char face" Image child. These are the two parts that
		// EndFightCharBehaviour.loadForWarrior looks up.
		win.prefabCharEndFightList = Enumerable.Range(0, 5).Select(i => Child<EndFightCharBehaviour>(win.transform, "EndFightChar" + i).gameObject).ToList();
		foreach (GameObject slot in win.prefabCharEndFightList)
		{
			slot.AddComponent<Text>();
			Child<Image>(slot.transform, "Char face");
		}
		win.dropContainer = Node(win.transform, "dropContainer");
		// Six Image slots, each given a "number" Text child below. DropContainer.showDrops sets
		// the sprite and the count on these, and hides the slots past the number of drops.
		win.dropContainer.AddComponent<DropContainer>().dropSlots = Enumerable.Range(0, 6).Select(i => Child<Image>(win.dropContainer.transform, "drop" + i).gameObject).ToList();
		foreach (GameObject slot in win.dropContainer.GetComponent<DropContainer>().dropSlots)
			Child<Text>(slot.transform, "number");
		return win;
	}
}
