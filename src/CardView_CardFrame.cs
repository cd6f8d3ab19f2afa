/*
 * Fills a card detail frame from a Card. Setup assigns the write-only _card property, and its
 * setter pushes each card field into the text, sprite and progress-bar references held in
 * frameComponents. Several private write-only properties split the work, and their setters share
 * state through _maxLevel and _star, so the card setter must assign _maxLevel before _level and
 * _star before _rare. Stats with a bonus are handed to PresetAnimation.TextToggle with two texts
 * each. The experience bar is shown only for non-gallery cards below their maximum level.
 */
using UnityEngine;
using TOS;

public class CardView_CardFrame : MonoBehaviour
{
	/// <summary>
	/// Groups the inspector-assigned references the frame writes to; the setters dereference them
	/// without null checks, so every field they reach must be wired.
	/// </summary>
	[System.Serializable]
	public class FrameComponent
	{
        public Transform rareStarContainer_T;
        public TextContent monsterID_TC;
		public TextContent name_TC;
		public TextContent lv_TC;
		public TextContent maxLv_TC;
        public TextContent expPercent_TC;
		public TextContent hp_TC;
		public TextContent attack_TC;
		public TextContent recover_TC;
		public TextContent racial_TC;
        public TextContent hpBonus_TC;
        public TextContent attackBonus_TC;
        public TextContent recoverBonus_TC;
		public TextContent costLabel_TC;
		public TextContent cost_TC;
		public TextContent skillName_TC;
		public TextContent skillDescription_TC;
		public TextContent skillLv_TC;
		public TextContent skillCD_TC;
		public TextContent leaderSkillName_TC;
		public TextContent leaderSkillDescription_TC;
		public tk2dSprite element_Sprite;
		public tk2dSprite race_Sprite;
        public ProgressBar expBar;
    }

	public FrameComponent frameComponents;
	/// <summary>
	/// Element sprite names by index: 0 fire, 1 water, 2 grass, 3 light, and 4 for every other
	/// element, so the array needs at least five entries.
	/// </summary>
	public string[] element_SpriteNames;
	/// <summary>
	/// Set by the card setter before _level, because the level setter compares against it.
	/// </summary>
	private int _maxLevel;
    /// <summary>
    /// Number of star icons the rarity setter builds; it must be assigned before _rare.
    /// </summary>
    private int _star;

	private Element.ID _element {
		set {
			//Element
			switch (value) {
			case Element.ID.FIRE :
				frameComponents.element_Sprite.SetSprite(element_SpriteNames[0]);
				break;
			case Element.ID.WATER :
				frameComponents.element_Sprite.SetSprite(element_SpriteNames[1]);
				break;
			case Element.ID.GRASS :
				frameComponents.element_Sprite.SetSprite(element_SpriteNames[2]);
				break;
			case Element.ID.LIGHT :
				frameComponents.element_Sprite.SetSprite(element_SpriteNames[3]);
				break;
			// Any element value without its own case uses the fifth name.
			default :
				frameComponents.element_Sprite.SetSprite(element_SpriteNames[4]);
				break;	
			}

		}
	}

	private int _level {
		set {
			frameComponents.lv_TC.Text = value.ToString();
			// Below the cap the frame shows the cap, e.g. level 12 of 99 gives "12" and "/ 99"; at
			// the cap, maxLv_TC instead gets a localized label through SetColorText.
			if (value != _maxLevel) {
				frameComponents.maxLv_TC.Text = "/ " + _maxLevel;
			} else {
                frameComponents.maxLv_TC.SetColorText(Locale.t("LABEL_67"), 0, 255, 255, 255);
			}
		}
	}

	private Monster.RareType _rare {
        set {
            // Removes the previous stars first so repeated Setup calls do not stack icons; Unity's
            // Destroy takes effect at the end of the frame, so the loop still walks the old
            // children.
            foreach (Transform oldStar in frameComponents.rareStarContainer_T) {
                Destroy(oldStar.gameObject);
            }
            // Lays stars 30 units apart and staggers their particle delays by 0.15 s, e.g. the
            // third star (i = 2) sits at x = 60 and starts its effects after 1.3 s.
            for (int i = 0; i < _star; i++) {
                RareStarIcon starIcon = ResourcesManager.PrefabLoader.Load<RareStarIcon>(ResourcesManager.PrefabLoader.ID.CardViewRareStar_Prefab);
                starIcon.transform.parent = frameComponents.rareStarContainer_T;
                starIcon.transform.localPosition = new Vector3(i * 30, 0f, 0f);
                starIcon.transform.localScale = new Vector3(1f, 1f, 1f);
                starIcon.effectFlash_PS.startDelay = 1f + (i * 0.15f);
                starIcon.effectBright_PS.startDelay = 1f + (i * 0.15f);
		        // The delays are set before SetRare, which only changes colors and play-on-awake
		        // flags.
		        starIcon.SetRare(value);
            }
		}
	}

	private int _bonus {
		set {
			if (value > 0) {
            }
		}
	}

	private Card _card {
		// Order matters: _maxLevel comes before _level and _star before _rare, because those
		// setters read the fields.
		set {
			_element = value.element;
			_maxLevel = value.maxLevel;
			_level = value.level;
            _star = value.star;
			_rare = value.rare;

			string monsterName = value.name;
            frameComponents.monsterID_TC.Text = value.displayLabel;
            frameComponents.name_TC.Text = monsterName;
            // Builds the percentage suffix, e.g. bonusPercentage 0.125 gives " (+12.5%)". This
            // first copy gets the transparent config color and is appended to the stat texts,
            // while the visible copy built below goes into the separate bonus fields.
            string bonusLabel = " <b><size=18>(+" + (value.bonusPercentage * 100f).ToString("0.0") + "%)</size></b>";
            bonusLabel = Common.ColorText(bonusLabel, Core.Config.COLOR.TRANSPARENT);
            string costLabel = Locale.t("LABEL_10");
            string costText = Locale.t("LABEL_177");

            // With a bonus, each stat gets two texts for TextToggle: the total plus the suffix,
            // and the gain over base, e.g. HP 1200 with baseHP 1000 gives "+200". Cost pairs the
            // size with "+bonus".
            if (value.bonus > 0) {
                PresetAnimation.TextToggle.Start(frameComponents.hp_TC, value.HP + bonusLabel, Common.ColorText("+" + (value.HP - value.baseHP).ToString() + string.Empty, Core.Config.COLOR.CARD_BONUS) + bonusLabel);
				PresetAnimation.TextToggle.Start(frameComponents.attack_TC, value.attack + bonusLabel, Common.ColorText("+" + (value.attack - value.baseAttack).ToString() + string.Empty, Core.Config.COLOR.CARD_BONUS) + bonusLabel);
                PresetAnimation.TextToggle.Start(frameComponents.recover_TC, value.recover + bonusLabel, Common.ColorText("+" + (value.recover - value.baseRecover).ToString() + string.Empty, Core.Config.COLOR.CARD_BONUS) + bonusLabel);

                bonusLabel = " <b><size=18>(+" + (value.bonusPercentage * 100f).ToString("0.0") + "%)</size></b>";
                bonusLabel = Common.ColorText(bonusLabel, Core.Config.COLOR.CARD_BONUS);

                frameComponents.hpBonus_TC.Text = bonusLabel;
                frameComponents.attackBonus_TC.Text = bonusLabel;
                frameComponents.recoverBonus_TC.Text = bonusLabel;

                PresetAnimation.TextToggle.Start(frameComponents.cost_TC, value.size.ToString(), Common.ColorText("<i>+" + value.bonus + "</i>", Color.white));
                PresetAnimation.TextToggle.Start(frameComponents.costLabel_TC, costLabel, costText);
            } else {
                frameComponents.costLabel_TC.Text = costLabel;
                frameComponents.cost_TC.Text = value.size.ToString();

                frameComponents.hp_TC.Text = value.HP + string.Empty;
                frameComponents.attack_TC.Text = value.attack + string.Empty;
                frameComponents.recover_TC.Text = value.recover + string.Empty;
                frameComponents.hpBonus_TC.Text = string.Empty;
                frameComponents.attackBonus_TC.Text = string.Empty;
                frameComponents.recoverBonus_TC.Text = string.Empty;
            }

            frameComponents.racial_TC.Text = value.typeName + string.Empty;
            frameComponents.race_Sprite.SetSprite(Common.Race2SmallSprite(value.type));

			frameComponents.skillName_TC.Text = value.normalSkill.name;
			frameComponents.skillDescription_TC.Text = value.normalSkill.description;
            frameComponents.skillCD_TC.Text = "<b>" + value.normalSkill.cooldown + "</b>";
			frameComponents.leaderSkillName_TC.Text = value.leaderSkill.name;
			frameComponents.leaderSkillDescription_TC.Text = value.leaderSkill.description;
                // At or above the skill's max level, the level field shows a localized label
                // instead of the number.
                if (value.skillLevel >= value.normalSkill.maxLevel) {
                    frameComponents.skillLv_TC.SetColorText(Locale.t("LABEL_67"), 0, 255, 255, 255);
                } else {
                    frameComponents.skillLv_TC.Text = "<b>" + value.skillLevel + "</b>";
                }

            // Gallery cards and cards at max level hide the whole parent of the experience bar.
            if (!value.isGalleryCard) { 
                if (value.level != value.maxLevel) {
                    frameComponents.expBar.AlphaChange(1);
                    frameComponents.expBar.transform.parent.gameObject.SetActive(true); 
                
                    float expRate = 0;
                    // Divides by 1 when the level's max experience is 0, to avoid dividing by
                    // zero. For example, 450 of 1000 gives 0.45, a bar value of 45 and the text
                    // "45%".
                    expRate = (float)value.currentLevelExp / (float)(value.currentLevelMaxExp == 0 ? 1 : value.currentLevelMaxExp);
                    frameComponents.expBar.Setup(frameComponents.expBar.transform.parent, new Rect(24, 10, 462, 22), new Vector2(510, 42));
                    frameComponents.expBar.ChangeTo(expRate * 100, retain : false, finalLength : 0.4f);
                    // The int cast truncates (0.459 gives 45), and only the text is capped at 100;
                    // the bar receives the uncapped value.
                    int expPer = (int) (expRate * 100);
                    
                    if (expPer > 100) {
                        expPer = 100;
                    
                    }
                    
                    frameComponents.expPercent_TC.Text = "<b>" + expPer + "%</b>";
                } else {
                    frameComponents.expBar.transform.parent.gameObject.SetActive(false);
                }
            } else {
                frameComponents.expBar.transform.parent.gameObject.SetActive(false);
            }            
		}
	}



	/// <summary>
	/// The only public entry point. It can be called again with another card, because the stars are
	/// rebuilt and the bonus fields are reset.
	/// </summary>
	public void Setup(Card card)
	{
		_card = card;
	}

}
