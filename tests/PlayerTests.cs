/*
 * Checks shortcut defaults, editing, saving and key detection, then recruiting, team lookups and
 * the equipment rules, including Bow Lover. Keys go through EngineHost: PressKey and ReleaseKey
 * fill the stub's held, down and up sets, and each Frame clears down and up, so a press or a
 * release counts only until the next Frame. Checks on saved data read a new PlayerModel instead of
 * the Instance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	[Fact]
	public void ShortcutsDefaultsEditAndPersist()
	{
		// With French as the system language the expected camera defaults are Z and Q, while
		// English gives A for CAMERA_LEFT in the next test.
		Application.systemLanguage = SystemLanguage.French;
		Assert.Equal(KeyCode.Z, ShortcutsService.Get(ShortcutAction.CAMERA_TOP).key1);
		Assert.Equal(KeyCode.Q, ShortcutsService.Get(ShortcutAction.CAMERA_LEFT).key1);
		Assert.Equal(17, ShortcutsService.GetShortcutList().Count);

		PlayerShortcut spell1 = ShortcutsService.Get(ShortcutAction.SPELL_1);
		ShortcutsService.SaveOrEditShortcut(new PlayerShortcut { action = ShortcutAction.SPELL_1, key1 = KeyCode.LeftAlt, key2 = KeyCode.E });
		// spell1 was fetched before the edit, so this shows that SaveOrEditShortcut changes the
		// stored shortcut in place.
		Assert.Equal(KeyCode.LeftAlt, spell1.key1);
		PlayerShortcut saved = new PlayerModel().settings.shortcutList.Single(s => s.action == ShortcutAction.SPELL_1);
		Assert.Equal((KeyCode.LeftAlt, KeyCode.E), (saved.key1, saved.key2));
		// KeyCode.None is the first member of the enum, so key2 reads None even though the stub's
		// JsonUtility runs no field initializers.
		Assert.Equal(KeyCode.None, new PlayerModel().settings.shortcutList.Single(s => s.action == ShortcutAction.MOVE_TOP).key2);
	}

	[Fact]
	public void ShortcutsMissingActionResetsTheDefaults()
	{
		// A list holding only MOVE_TOP lacks every other action, so Get is expected to rewrite all
		// the defaults, dropping this W as well.
		PlayerModel.Instance.settings.shortcutList.Add(new PlayerShortcut { action = ShortcutAction.MOVE_TOP, key1 = KeyCode.W });
		Assert.Equal(KeyCode.A, ShortcutsService.Get(ShortcutAction.CAMERA_LEFT).key1);
		Assert.Equal(KeyCode.UpArrow, ShortcutsService.Get(ShortcutAction.MOVE_TOP).key1);
	}

	[Fact]
	public void ShortcutExistWithSingleAndModifierKeys()
	{
		ShortcutsService.initShortcuts();
		Assert.True(ShortcutsService.Exist(new PlayerShortcut { key1 = KeyCode.D }));
		Assert.False(ShortcutsService.Exist(new PlayerShortcut { key1 = KeyCode.Q }));
		Assert.True(ShortcutsService.Exist(new PlayerShortcut { key1 = KeyCode.LeftShift, key2 = KeyCode.Z }));
		Assert.True(ShortcutsService.Exist(new PlayerShortcut { key1 = KeyCode.RightShift, key2 = KeyCode.E }));
		// Modifier combos are matched as pairs: Shift with D is not found, although D alone is.
		Assert.False(ShortcutsService.Exist(new PlayerShortcut { key1 = KeyCode.LeftShift, key2 = KeyCode.D }));
	}

	[Fact]
	public void ShortcutPressedAndHeldChecks()
	{
		EngineHost.PressKey(KeyCode.LeftShift);
		EngineHost.PressKey(KeyCode.Z);
		// Held keys satisfy the continuous check at once, while the press check is expected to
		// fire only on release.
		Assert.True(ShortcutsService.doesShortcutPressedInContinueByPlayer(ShortcutAction.SPELL_2));
		Assert.False(ShortcutsService.doesShortcutPressedInContinueByPlayer(ShortcutAction.SPELL_1));
		Assert.False(ShortcutsService.doesShortcutPressedByPlayer(ShortcutAction.SPELL_2));
		EngineHost.Frame();
		// keys released in different frames: the first release triggers, once
		EngineHost.ReleaseKey(KeyCode.Z);
		Assert.True(ShortcutsService.doesShortcutPressedByPlayer(ShortcutAction.SPELL_2));
		EngineHost.Frame();
		EngineHost.ReleaseKey(KeyCode.LeftShift);
		Assert.False(ShortcutsService.doesShortcutPressedByPlayer(ShortcutAction.SPELL_2));
		EngineHost.Frame();

		foreach (KeyCode key in new[] { KeyCode.LeftShift, KeyCode.Z, KeyCode.DownArrow })
			EngineHost.PressKey(key);
		EngineHost.Frame();
		// All three keys are released within one frame, so both the combo and the single-key
		// action fire; once Frame clears the up set, neither does.
		foreach (KeyCode key in new[] { KeyCode.LeftShift, KeyCode.Z, KeyCode.DownArrow })
			EngineHost.ReleaseKey(key);
		Assert.True(ShortcutsService.doesShortcutPressedByPlayer(ShortcutAction.SPELL_2));
		Assert.True(ShortcutsService.doesShortcutPressedByPlayer(ShortcutAction.MOVE_DOWN));
		EngineHost.Frame();
		Assert.False(ShortcutsService.doesShortcutPressedByPlayer(ShortcutAction.MOVE_DOWN));
	}

	[Fact]
	public void TeamRecruitLookupsAndSave()
	{
		Example.BuildExploration();
		Warrior[] team = RecruitTeam();
		Warrior mage = team[2];
		Warrior duplicate = mage;
		// Class 2 is already recruited, so the call logs and gives null.
		Assert.Contains("Team ALREADY Contains Char", Log(() => duplicate = TeamService.recruteCharacter(2, 1)));
		Assert.Null(duplicate);
		// Position 1 is taken, so the thief goes to the bench with the given level 3 and 250
		// experience.
		Warrior thief = TeamService.recruteCharacter(4, 1, 3, 250);
		Assert.Contains(thief, PlayerModel.Instance.bench.warriorList);
		Assert.Equal((3, 250, 70), (thief.level, thief.exp, thief.life));

		Assert.True(TeamService.isTeamFull());
		// The gladiator at position 0 is on the team but not among the active warriors.
		Assert.Equal(new[] { 1, 2, 3, 5 }, TeamService.GetActiveWarriorList().Select(w => w.classeId));
		Assert.Same(thief, TeamService.GetWarriorOfClass(4));
		Assert.Null(TeamService.GetWarriorOfClass(7));
		Assert.Equal("sprites/faces/char_1_0", TeamService.getFaceOfClasse(1));
		Assert.Same(mage, TeamService.getLeader());
		Assert.Equal("sprites/faces/char_2_0", TeamService.getFaceForToken());
		// RightMenu shows the whole team (5 faces) and SkillsBar only the active warriors (4
		// names); the benched thief appears in neither.
		Assert.Equal(5, PlayerModel.Instance.menusInstance.rightMenu.faceSlots.Count(f => f.gameObject.activeSelf));
		Assert.Equal(4, PlayerModel.Instance.exploMain.skillsBar.GetComponent<SkillsBar>().warriorSlots.Count(s => s.gameObject.activeSelf));

		PlayerModel saved = new PlayerModel();
		Assert.Equal(new[] { 0, 1, 2, 3, 5 }, saved.team.warriorList.Select(w => w.classeId));
		Assert.Equal(4, saved.bench.warriorList.Single().classeId);
		// 6 is the five warriors on the team plus the thief on the bench.
		Assert.Equal(6, saved.player.numberOfCharacters);
	}

	[Fact]
	public void RecruitPositionRules()
	{
		Assert.Contains("active warrior list is empty", Log(() => Assert.Empty(TeamService.GetActiveWarriorList())));
		foreach (int classeId in new[] { 1, 3, 4 })
			TeamService.recruteCharacter(classeId, classeId);
		Assert.Equal(1, TeamService.getLeader().classeId);
		Assert.Contains(TeamService.recruteCharacter(2, -1), PlayerModel.Instance.bench.warriorList);
		Warrior gladiator = TeamService.recruteCharacter(0, 2);
		// In both team tests the warrior at position 2 is expected as leader once there is one;
		// before that it was the archer at position 1.
		Assert.Same(gladiator, TeamService.getLeader());
		// position 1 is taken, and 5 is the only free one: position 0 would leave the priest inactive
		Warrior priest = TeamService.recruteCharacter(5, 1);
		Assert.Equal(5, priest.position);
		Assert.Contains(priest, TeamService.GetActiveWarriorList());
	}

	[Fact]
	public void EquipAndUnequip()
	{
		Warrior gladiator = RecruitTeam()[0];
		foreach (int itemId in new[] { 1, 2, 3, 4, 5, 6 })
			InventoryService.AddItem(itemId);
		Assert.Contains("item : 9 not present in database", Log(() => TeamService.EquipItemOnWarrior(9, gladiator, Place.WEAPON)));
		Assert.Contains("item : 2 is not possible to equip", Log(() => TeamService.EquipItemOnWarrior(2, gladiator, Place.WEAPON)));
		TeamService.EquipItemOnWarrior(5, gladiator, Place.WEAPON);
		TeamService.EquipItemOnWarrior(1, gladiator, Place.LEFT_HAND);
		// Item 5 is refused at WEAPON and item 1 at LEFT_HAND; the next lines equip each of them
		// at the other place.
		Assert.Empty(gladiator.equipement);

		TeamService.EquipItemOnWarrior(1, gladiator, Place.WEAPON);
		TeamService.EquipItemOnWarrior(5, gladiator, Place.LEFT_HAND);
		Assert.Equal((130, 130, 50), (gladiator.maxLife, gladiator.life, gladiator.goldBonus));
		TeamService.EquipItemOnWarrior(6, gladiator, Place.WEAPON);
		Assert.Equal("2x1 3x1 4x1 1x1", Inventory());
		TeamService.EquipItemOnWarrior(4, gladiator, Place.WEAPON);
		// Equipping 4 leaves it as the only entry, so the left-hand item 5 came off too, and the
		// 50 gold bonus went with them.
		Assert.Equal(4, gladiator.equipement.Single().itemId);
		Assert.Equal((140, 0), (gladiator.maxLife, gladiator.goldBonus));
		TeamService.EquipItemOnWarrior(5, gladiator, Place.LEFT_HAND);
		Assert.Equal(5, gladiator.equipement.Single().itemId);

		TeamService.UnequipItemOnWarrior(Place.LEFT_HAND, gladiator);
		Assert.Empty(gladiator.equipement);
		Assert.Equal("2x1 3x1 1x1 6x1 4x1 5x1", Inventory());

		Example.BuildExploration();
		gladiator.life = 50;
		TeamService.EquipItemOnWarrior(4, gladiator, Place.WEAPON);
		// In exploration life stays at 50 of 140, because Warrior.refreshInExploration lowers life
		// only when it is above the max.
		Assert.Equal((140, 50), (gladiator.maxLife, gladiator.life));
	}

	[Fact]
	public void BowLoverRules()
	{
		Warrior gladiator = RecruitTeam()[0];
		foreach (int itemId in new[] { 1, 3, 6 })
			InventoryService.AddNumberOfItem(itemId, 2);
		TeamService.EquipItemOnWarrior(3, gladiator, Place.WEAPON);
		// Item 1 equips at WEAPON in the previous test, so without Bow Lover canEquipItemAtPlace
		// refuses it in the left hand.
		TeamService.EquipItemOnWarrior(1, gladiator, Place.LEFT_HAND);
		Assert.Equal(Place.WEAPON, gladiator.equipement.Single().place);

		gladiator.talentList.Add(new Talent("BOW_LOVER", 0f));
		TeamService.EquipItemOnWarrior(1, gladiator, Place.LEFT_HAND);
		// With the talent it is accepted, which by canEquipItemAtPlace means item 3 is a bow.
		Assert.Equal(new[] { 3, 1 }, gladiator.equipement.Select(e => e.itemId));
		TeamService.EquipItemOnWarrior(3, gladiator, Place.WEAPON);
		Assert.Equal(new[] { 3 }, gladiator.equipement.Select(e => e.itemId));
		TeamService.EquipItemOnWarrior(1, gladiator, Place.LEFT_HAND);
		TeamService.EquipItemOnWarrior(6, gladiator, Place.WEAPON);
		// Putting item 6 in place of the bow also drops the left-hand item.
		Assert.Equal(new[] { 6 }, gladiator.equipement.Select(e => e.itemId));
	}
}
