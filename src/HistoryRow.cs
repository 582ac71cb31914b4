/*
 * Fills one history list row, a prefab holding a spell-launch section and a damage section, in one
 * of several modes chosen by HistoryPanel. The launch mode shows the spell section with the
 * launcher's face and a localized sentence. The damage, effect, invocation and resurrection modes
 * go through initializeRowForDamage to show the damage section and set the border, then write the
 * target's face and sentence. Sentences come from Strings.Get templates whose %char, %value,
 * %effect, %spell, %potion and %monster placeholders are replaced with localized names and
 * numbers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class HistoryRow : MonoBehaviour {

	public GameObject borderImage;

	//spell
	public GameObject spellTextContainer;
	public Image spellImage;
	public Image faceImage;
	public Text spellLaunchText;

	public GameObject damageTextContainer;
	public Image damagedFaceImage;
	public GameObject critOrParadeContainer;
	public Image critOrParadeImage;
	public Image effectImage;
	public Text damageTookText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void loadForSpellLaunch(FightHistoryTurn fightHistoryTurn)
	{
		// Launch rows start with every damage part hidden and the border off; only the
		// effect-driven branch below turns the border back on.
		borderImage.gameObject.SetActive (false);
		this.spellTextContainer.gameObject.SetActive (true);
		this.damageTextContainer.gameObject.SetActive (false);
		this.effectImage.gameObject.SetActive (false);
		this.damagedFaceImage.gameObject.SetActive (false);

		string attackerName = Strings.Get (fightHistoryTurn.launcher.getNameKey ());

		//face image of warriors
		this.faceImage.sprite = Resources.Load<Sprite>(fightHistoryTurn.launcher.getFaceName ());

		//if the history action is not a spell use but an action made by an effect
		if(fightHistoryTurn.effectApplied != null)
		{
			// spell action traduction
			string textLine = string.Empty;
			string prefixForSpecialTag = string.Empty;
			// The branches are checked in order, so sleep wins over stun, and the damage-per-turn
			// text is used only for an effect that is neither; any other effect logs an error and
			// leaves the text empty apart from the sprite.
			if(fightHistoryTurn.effectApplied.effect.isSleep())
			{
				textLine = Strings.Get("WAKE_UP");
				textLine = textLine.Replace("%char",attackerName);
			}
			else if(fightHistoryTurn.effectApplied.effect.isStunned())
			{
				textLine = Strings.Get("IS_STUNNING");
				textLine = textLine.Replace("%char",attackerName);
			}
			else if(fightHistoryTurn.effectApplied.getDamagePerTurn() > 0)
			{
				// Prefixes the effect's localized name and a colon before the TOOK sentence, which
				// is filled with the launcher's name and the per-turn damage.
				prefixForSpecialTag = Strings.Get(fightHistoryTurn.effectApplied.effect.name) +Strings.Get("COLONS") +" ";
				textLine = Strings.Get("TOOK");
				textLine = textLine.Replace("%char",attackerName).Replace("%value",fightHistoryTurn.effectApplied.getDamagePerTurn().ToString());
			}
			else
			{
				Debug.LogError("Warning, this event isn't implemented in History");
			}
		
			//load in prefab
			this.spellImage.sprite = Resources.Load<Sprite> (fightHistoryTurn.effectApplied.effect.getSpriteName ());
			this.spellLaunchText.text = prefixForSpecialTag + textLine;
			this.spellLaunchText.GetComponent<TextWithColorTheme>().themeColor = TextThemeColor.LIFE;

			borderImage.SetActive (true);
		}
		else if(fightHistoryTurn.effectResisted != null)
		{
			string phrase = Strings.Get ("RESIST_TO_EVENT");
			phrase = phrase.Replace ("%char", attackerName);
			phrase = phrase.Replace ("%effect", Strings.Get(fightHistoryTurn.effectResisted.name));

			this.spellImage.sprite = Resources.Load<Sprite> (fightHistoryTurn.effectResisted.getSpriteName ());
			this.spellLaunchText.text = phrase;
		}
		else
		{
			// spell action traduction
			if(fightHistoryTurn.spell == null)
			{
				// With no spell the method returns after the section toggles, leaving the sprite
				// and text as the prefab or a previous load left them.
				Debug.LogError("problem with spell for launcher : " +attackerName);
				
				return;
			}
			
			//load spell image in prefab
			this.spellImage.sprite = Resources.Load<Sprite> (fightHistoryTurn.spell.getSpriteName ());
			
			// Switch rows name fighters by their class key (char_ plus classeId) rather than the
			// launcher's name key; the WITH template is used only when a second fighter exists,
			// and %char2 is filled only then.
			if(fightHistoryTurn.switchPosition)
			{
				string phrase = Strings.Get("USE_SWITCH_POSITION");
				if(fightHistoryTurn.switchFighter2!=null)
				{
					phrase= Strings.Get("USE_SWITCH_POSITION_WITH");
				}
				phrase= phrase.Replace( "%char1",Strings.Get("char_" + fightHistoryTurn.switchFighter1.warrior.getClasse().classeId));
				if(fightHistoryTurn.switchFighter2!=null)
				{
					phrase= phrase.Replace("%char2",Strings.Get("char_" + fightHistoryTurn.switchFighter2.warrior.getClasse().classeId));
				}
				this.spellLaunchText.text= phrase;
			}
			else if(fightHistoryTurn.takePotion)
			{
				string message= Strings.Get("USE_POTION");
				string potionName=Strings.Get(fightHistoryTurn.potionUsed.name);
				message= message.Replace("%char",attackerName).Replace("%potion",potionName);
				this.spellLaunchText.text= message+Strings.Get("COLONS");
			}
			else
			{
				string message= Strings.Get("USE_SPELL");
				string spellName=Strings.Get(fightHistoryTurn.spell.name);
				message= message.Replace("%char",attackerName).Replace("%spell",spellName);
				this.spellLaunchText.text= message+Strings.Get("COLONS");
			}

		}


	}

	public void loadForDamageResult(HistoryDamageResult historyDamageResult, bool isLast)
	{

		initializeRowForDamage (historyDamageResult, isLast);
		this.critOrParadeContainer.SetActive (true);
		this.effectImage.gameObject.SetActive (false);

		string phrase = string.Empty;
		// A zero result shows no crit or parade: the flags are cleared on the passed record
		// itself, so the change is seen by anything else holding that HistoryDamageResult.
		if (historyDamageResult.damage == 0) {
			historyDamageResult.crit = false;
			historyDamageResult.parade = false;
		}

		damagedFaceImage.sprite = Resources.Load<Sprite> (historyDamageResult.target.getFaceName ());

		//crit or parade
		if (historyDamageResult.crit) {
			// Crit is checked first, so a result flagged both ways shows only the crit; with
			// neither flag set, the icon container shown above is hidden again.
			critOrParadeImage.sprite = Resources.Load<Sprite> ("sprites/stats/crit");
			phrase += Strings.Get("Crit")+Strings.Get("EXCLAMATION")+ " ";
		} else if (historyDamageResult.parade) {
			critOrParadeImage.sprite = Resources.Load<Sprite> ("sprites/stats/parade");
			phrase += Strings.Get("Parade")+Strings.Get("EXCLAMATION")+ " ";
		} else {
			critOrParadeContainer.SetActive (false);
		}
		
		if (historyDamageResult.damage != 0) {
			
			string message = string.Empty;
			int damageValue = 0;
			
			// Negative damage is a heal shown as a positive amount, e.g. damage -12 gives the
			// GET_HEALED text with %value 12.
			if (historyDamageResult.damage > 0) {
				message = Strings.Get ("TOOK");
				damageValue = historyDamageResult.damage;
			} else if (historyDamageResult.damage < 0) {
				message = Strings.Get ("GET_HEALED");
				damageValue = historyDamageResult.damage * -1;
			}

			message = message.Replace ("%char",Strings.Get(historyDamageResult.target.getNameKey ())).Replace ("%value",damageValue.ToString ());
			phrase += message;
		}

		this.damageTookText.text = phrase;
	}

	public void loadAffectedByEffect(HistoryDamageResult historyDamageResult, bool isLast)
	{
		// A fixed modifier of 1 is passed to getTurnDuration, so the duration shown here does not
		// vary with any speed value.
		int turnModifiedByVitesse=1;

		initializeRowForDamage (historyDamageResult, isLast);

		critOrParadeContainer.SetActive (false);
		effectImage.gameObject.SetActive (true);

		effectImage.sprite = Resources.Load<Sprite> (historyDamageResult.effect.getSpriteName());

		string targetName=Strings.Get(historyDamageResult.target.getNameKey ());
		damagedFaceImage.sprite = Resources.Load<Sprite> (historyDamageResult.target.getFaceName ());
	
	
		string phrase = string.Empty;
		if(historyDamageResult.effect.buff)
		{
			phrase= Strings.Get("IS_AFFECTED_BY_BUFF");
			phrase=phrase.Replace("%char",targetName).Replace("%effect",Strings.Get(historyDamageResult.effect.name));
		}
		else
		{
			phrase= Strings.Get("IS_AFFECTED_BY_DEBUFF");
			phrase=phrase.Replace("%char",targetName).Replace("%effect",Strings.Get(historyDamageResult.effect.name));
		}

		string phraseDuration = string.Empty;
		// The duration suffix, e.g. " (3 " plus the TURN text and ")" when getTurnDuration returns
		// 3, is appended only when the effect's turnDuration is positive.
		if(historyDamageResult.effect.turnDuration>0)
		{
			string turn = Strings.Get("TURN");
			phraseDuration = " ("+historyDamageResult.effect.getTurnDuration(turnModifiedByVitesse)+" "+turn +")";
		}

		this.damageTookText.text =phrase+phraseDuration;
	}

	public void loadForInvocation(HistoryDamageResult historyDamageResult, bool isLast)
	{
		
		Debug.Log ("isInvocation");
		initializeRowForDamage (historyDamageResult, isLast);
		
		critOrParadeContainer.SetActive (false);
		effectImage.gameObject.SetActive (false);

		// invocationId is used as a position in GameModel's monsterList through ElementAt; an id
		// past the end of the list throws.
		Monster monster = GameModel.Instance.monsterList.ElementAt(historyDamageResult.invocationId);
		damagedFaceImage.sprite = Resources.Load<Sprite> (monster.getFaceName ());
		
		string message=string.Empty;
		message= Strings.Get("IS_COMING_TO_THE_FIGHT");
		message=message.Replace("%monster",Strings.Get(monster.name));
		this.damageTookText.text =message;
	}

	public void loadForResurrection(HistoryDamageResult historyDamageResult, bool isLast)
	{

		initializeRowForDamage (historyDamageResult, isLast);
		
		critOrParadeContainer.SetActive (false);
		effectImage.gameObject.SetActive (false);

		Monster monster = GameModel.Instance.monsterList.ElementAt(historyDamageResult.resurrectionId);
		damagedFaceImage.sprite = Resources.Load<Sprite> (monster.getFaceName ());

		string message=string.Empty;
		message= Strings.Get("COMES_BACK_TO_LIFE");
		// %value is filled from the result's heal field, not from damage.
		message=message.Replace("%monster",Strings.Get(monster.name)).Replace("%value", historyDamageResult.heal.ToString());
		this.damageTookText.text =message;
	}

	/// <summary>
	/// Common setup for every result-row mode: hides the launch section, shows the damage section,
	/// and shows the border only on the turn's last row, as flagged by HistoryPanel.
	/// </summary>
	public void initializeRowForDamage(HistoryDamageResult historyDamageResult, bool isLast)
	{
		this.spellTextContainer.gameObject.SetActive (false);
		this.damageTextContainer.gameObject.SetActive (true);

		borderImage.gameObject.SetActive (isLast);
	}
}
