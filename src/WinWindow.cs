/*
 * Drives the victory window shown after a won fight. applyWin computes gold, experience and item
 * drops from the defeated monsters and fills one end-fight slot per team warrior. It then credits
 * the player through PlayerService and InventoryService and sets targetGold. LateUpdate counts the
 * gold label up toward that target and stops the coin sound once it is reached. The exit button
 * stays locked for one second after applyWin, and finishFight, reached by the button or the pad's
 * A, hides the window and calls the fight's own finishFight.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using InControl;

public class WinWindow : GenericExplorationModal 
{

	public GameObject prefabCharEndFightContainer;
	public List<GameObject> prefabCharEndFightList;
	public Text victoryText;
	public Text continueText;
	public Text goldText;
	public float currentGold;
	public float targetGold;
	public Text itemCollectedText;
	public GameObject dropContainer;

	public GameObject heroicKey;

	public SoundPlayer goldAudioSource;

	// Use this for initialization
	void Start () 
	{
		base.Start ();
		heroicKey.SetActive(false);
		FightModel.Instance.fightMain.CleanScene ();
	}

	// Update is called once per frame
	void Update () 
	{
		base.Update ();
	}

	void LateUpdate () 
	{
		// The step is a fixed 1/80 of the target, so the counter reaches it in about 80 frames
		// whatever the amount, e.g. 160 gold rises by 2 per frame; after that every frame calls
		// stop on the coin sound.
		float accumulationTick = targetGold / 80;
		if (currentGold < targetGold) 
		{
			this.currentGold += accumulationTick;
			goldText.text = ((int)currentGold).ToString();
		} else
		{
			this.goldAudioSource.stop();
		}

		// The pad's A acts as the valid button, so it waits for the same one-second guard.
		if (validButton.interactable && PlayerBindings.Instance.bindings.A.WasPressed) 
		{
			finishFight();
		}

	}

	public void finishFight()
	{
		this.gameObject.SetActive (false);
		validButton.interactable = false;
		FightModel.Instance.fightMain.ShowLoadingMask();
		FightModel.Instance.fightMain.finishFight ();
	}

	public void letHimExit()
	{
		validButton.interactable = true;
	}

	public void applyWin(List<MonsterInPosition> monsterList)
	{
		validButton.interactable = false;
		// Invoke calls letHimExit by name after one second, so renaming that method silently
		// removes the unlock.
		this.Invoke("letHimExit", 1);
		int goldWin = 0;
		int expWin = 0;
		List<Drop> drops = new List<Drop>();

		foreach (MonsterInPosition m in monsterList) {
			Monster monster=GameModel.Instance.monsterList.ElementAt(m.monsterId);
			if(DungeonModel.Instance.dungeonType == DungeonType.NORMAL)
			{
				// Integer division: a monster priced 100 gives 5 gold and, with exp 0, 50
				// experience; prices under 20 give no gold. Dungeon types other than the three
				// listed add neither gold nor experience but still roll drops.
				goldWin += monster.price / 20;

				//if monster have more than 0 exp
				if(monster.exp == 0)
				{
					expWin += monster.price/2;
				}
				else
				{
					expWin += monster.exp;
				}
			}
			else if(DungeonModel.Instance.dungeonType == DungeonType.INFINITE)
			{
				goldWin += monster.price / 20;
				
				//if monster have more than 0 exp
				if(monster.exp == 0)
				{
					expWin += monster.price/2;
				}
				else
				{
					expWin += monster.exp;
				}
			}
			else if(DungeonModel.Instance.dungeonType == DungeonType.PIRATE)
			{
				goldWin += monster.price / 20;
				
				//if monster have more than 0 exp
				if(monster.exp == 0)
				{
					expWin += monster.price/2;
				}
				else
				{
					expWin += monster.exp;
				}
			}
			foreach(DropRate dropRate in monster.dropRateList)
			{
				int randomValue = dropRate.rate;

				#region bonusByTalent
				float increaseDropBonus = 0.0f;
				// If several warriors have the talent, the bonus of the last one in the list is
				// used, not a sum.
				foreach(Warrior warrior in DungeonModel.Instance.team.warriorList)
				{
					if(TalentsUtil.doesWarriorHasSpecialTalent(warrior, "INCREASE_DROPS"))
					{
						increaseDropBonus = TalentsUtil.getBonusValueOfSpecialTalent(warrior, "INCREASE_DROPS");
					}
				}
				// E.g. a rate of 50 with a 20 percent bonus gives 60, and heroic mode then raises
				// it to 90.
				randomValue += (int)(randomValue * increaseDropBonus / 100f);
				#endregion

				#region bonusByHeroic
					if(DungeonModel.Instance.isHeroic)
					{
						randomValue = (int)(randomValue * 1.50f);
					}
				#endregion

				// Range with int arguments excludes the maximum, so the roll is 1 to 99 and a drop
				// happens when the adjusted rate exceeds it; a rate of 100 or more always drops.
				int randomLootRate= UnityEngine.Random.Range(1,100);
				// The tutorial adds no drops, so the fixed first drop waits for the first other fight.
				if(PlayerModel.Instance.player.firstMobKilled == false && DungeonModel.Instance.dungeonType != DungeonType.TEST_IT)
				{
					PlayerModel.Instance.player.firstMobKilled = true;
					drops.Add (new Drop(2,1));
				}
				if(randomValue>randomLootRate)
				{
					Drop droped=new Drop();
					droped.itemId=dropRate.drop;
					// Contains and IndexOf use Drop's equality; when they find a match, the stored
					// entry's count is raised instead of adding a second entry.
					if(drops.Contains(droped))
					{
						Drop existingDrop=drops.ElementAt(drops.IndexOf(droped));
						existingDrop.number++;
					}
					else
					{
						droped.number=1;
						// More than six distinct drops only logs a warning; the drop is still
						// added.
						if(drops.Count>=6)
						{
							Debug.Log("WARNING : can't manage more than 6 drops");
						}
						drops.Add(droped);
					}
				}
			}
		}

		// The team's gold bonus applies once, to the gold of all the monsters; multiplying first
		// keeps a combined bonus under 100, e.g. 50 turns 30 gold into 45.
		int totalGoldBonusAmongWarriors = 0;
		foreach(Warrior w in PlayerModel.Instance.team.warriorList)
		{
			totalGoldBonusAmongWarriors += w.goldBonus;
		}
		Debug.Log ("goldWin before gold bonus : " + goldWin);
		goldWin += goldWin * totalGoldBonusAmongWarriors / 100;
		Debug.Log ("goldWin after gold bonus : " + goldWin);

		// Experience is split evenly with integer division, e.g. 100 among 3 warriors gives 33
		// each; dead warriors are then shown with 0.
		int perWarriorExp = expWin / DungeonModel.Instance.team.warriorList.Count();
		int index = 0;

		//exp is zero if tutorial is open ! 
		if (DungeonModel.Instance.dungeonType == DungeonType.TEST_IT) 
		{
			perWarriorExp = 0;
		}
				
		foreach (Warrior w in DungeonModel.Instance.team.warriorList) {
			
			// Slots are filled in team order, so prefabCharEndFightList needs at least as many
			// entries as there are warriors; the loop after this one hides the unused slots.
			prefabCharEndFightList.ElementAt(index).SetActive(true);
			EndFightCharBehaviour endFightPrefabToLoad = prefabCharEndFightList.ElementAt(index).GetComponent<EndFightCharBehaviour>();

			//warning! That will break if we chage prefab name. Need to find a more flexible way
			Transform characterFaceContainer = prefabCharEndFightList.ElementAt(index).transform.Find("Char face");

			if(w.life>0)
			{
				characterFaceContainer.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
				
				endFightPrefabToLoad.loadForWarrior (w, perWarriorExp);
			}
			else 
			{
				characterFaceContainer.GetComponent<Image>().color = new Color(0.3f,0.3f,0.3f,1f);
				endFightPrefabToLoad.loadForWarrior (w, 0);
			}
			index++;
		}
		
		for (; 
		         index < prefabCharEndFightList.Count; 
		         index++) {
			GameObject prefabCharEndFight = prefabCharEndFightList.ElementAt (index);
			prefabCharEndFight.SetActive (false); 
		} 	

		// The tutorial returns here, so neither gold nor the rolled drops are credited and
		// targetGold is not set.
		if (DungeonModel.Instance.dungeonType == DungeonType.TEST_IT) {
			goldText.text = "0";
			return;
		}
		   

		if (DungeonModel.Instance.dungeonType == DungeonType.NORMAL) 
		{
			this.targetGold = goldWin;	
			this.goldAudioSource.play("coins");
			PlayerService.addGold(goldWin);
		}
		else if (DungeonModel.Instance.dungeonType == DungeonType.INFINITE) 
		{
			this.targetGold = goldWin;	
			this.goldAudioSource.play("coins");
			PlayerService.addGold(goldWin);
		}
		else if (DungeonModel.Instance.dungeonType == DungeonType.PIRATE) 
		{
			this.targetGold = goldWin;	
			this.goldAudioSource.play("coins");
			PlayerService.addGold(goldWin);
		}
		else
		{
			// Other dungeon types show 0 gold but still receive the drops below.
			goldText.text = "0";
		}

		foreach (Drop drop in drops) 
		{
			InventoryService.AddNumberOfItem(drop.itemId, drop.number);
		}
		dropContainer.GetComponent<DropContainer> ().loadDrops(drops,0f,true);
	}

	public void displayHeroicKey()
	{
		heroicKey.SetActive(true);
	}

}
