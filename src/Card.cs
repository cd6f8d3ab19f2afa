/*
 * Models a player-owned monster card on top of Monster: it tracks experience and level, derives
 * HP, attack and recover from a per-race growth curve plus a bonus percentage, and prices merging,
 * selling and evolving. The exp setter clamps experience to the max-level total and re-derives
 * level. The level setter clamps level and clears the cached stats, which are recomputed lazily
 * with -1 as the not-yet-computed marker. Several properties read or write the shared
 * Game.runtimeData (bookmarks, viewed ids, team, helper, upgrade target, material counts), so
 * their answers follow that global state. The Create helpers clone a card and move the copy along
 * the exp curve.
 */
using System;

public class Card : Monster
{
	public int cardId;

	/// <summary>
	/// Cumulative experience; when set through exp it never exceeds LevelToExp(maxLevel).
	/// </summary>
	private int _exp;

	public LeaderSkill leaderSkill;

	public NormalSkill normalSkill;

	public int bonus;

	public int expireTimeStampInSec;

	public bool isUpgradeSacrifice;

	private int _level;

	public int created;

	/// <summary>
	/// Together with _readyForEvolution this caches readyForEvolution; once the flag is true, the
	/// stored answer is returned without rechecking material counts.
	/// </summary>
	private bool _issetReadyForEvolution;

	private bool _readyForEvolution;

	public bool isGalleryCard;

	public bool showBookmark = true;

	public string showLabel = string.Empty;

	/// <summary>
	/// This field and the stat and coin fields below use -1 for not computed; the level setter
	/// resets only _ratio, _HP, _attack and _recover.
	/// </summary>
	private float _ratio = -1f;

	private int _HP = -1;

	private int _attack = -1;

	private int _recover = -1;

	private int _mergeExp = -1;

	private int _mergeCoin = -1;

	private int _sellCoin = -1;

	private int _evolveCoin = -1;

	/// <summary>
	/// Builds a level-1 gallery card and also takes its label from displayLabel.
	/// </summary>
	public Card(int monsterId) : base(monsterId)
	{
		this.cardId = 0;
		// exp is assigned before level because the exp setter recomputes level from the curve; the
		// explicit level assignment then sets the requested value, clamped to maxLevel.
		this.exp = this.LevelToExp(1);
		this.level = 1;
		// New skill objects are built from the ids the Monster base exposes, and skillLevel is
		// stored on the new NormalSkill, so skills must exist before skillLevel is set.
		this.leaderSkill = new LeaderSkill(base.leaderSkill.skillId);
		this.normalSkill = new NormalSkill(base.normalSkill.skillId);
		this.skillLevel = 1;
		this.showLabel = this.displayLabel;
		this.isGalleryCard = true;
	}

	public Card(int monsterId, int level) : base(monsterId)
	{
		this.cardId = 0;
		this.exp = this.LevelToExp(level);
		this.level = level;
		this.leaderSkill = new LeaderSkill(base.leaderSkill.skillId);
		this.normalSkill = new NormalSkill(base.normalSkill.skillId);
		this.skillLevel = 1;
	}

	public Card(int monsterId, int level, int skillLevel) : base(monsterId)
	{
		this.cardId = 0;
		this.exp = this.LevelToExp(level);
		this.level = level;
		this.leaderSkill = new LeaderSkill(base.leaderSkill.skillId);
		this.normalSkill = new NormalSkill(base.normalSkill.skillId);
		this.skillLevel = skillLevel;
	}

	public Card(int monsterId, int level, int skillLevel, int bonus) : base(monsterId)
	{
		this.cardId = 0;
		this.exp = this.LevelToExp(level);
		this.level = level;
		this.leaderSkill = new LeaderSkill(base.leaderSkill.skillId);
		this.normalSkill = new NormalSkill(base.normalSkill.skillId);
		this.skillLevel = skillLevel;
		this.bonus = bonus;
	}

	/// <summary>
	/// exp and level are both taken from the data; level is set last, so it replaces the level
	/// derived from exp.
	/// </summary>
	public Card(GameJSON.Card data) : base(data.monsterId)
	{
		this.cardId = data.cardId;
		this.exp = data.exp;
		this.level = data.level;
		this.leaderSkill = new LeaderSkill(base.leaderSkill.skillId);
		this.normalSkill = new NormalSkill(base.normalSkill.skillId);
		this.skillLevel = data.skillLevel;
		this.created = data.created;
	}

	/// <summary>
	/// data[1] is the monster id in both layouts and is parsed before the length check. Four fields
	/// mean cardId, monsterId, level, skillLevel, with exp derived from level. Any other length
	/// means cardId, monsterId, exp, level, skillLevel, created, with optional bonus and expiry at
	/// indexes 6 and 7 that stay 0 when absent or empty. int.Parse throws on non-numeric text.
	/// </summary>
	public Card(string[] data) : base(int.Parse(data[1]))
	{
		if (data.Length == 4)
		{
			this.cardId = int.Parse(data[0]);
			this.exp = this.LevelToExp(int.Parse(data[2]));
			this.level = int.Parse(data[2]);
			this.leaderSkill = new LeaderSkill(base.leaderSkill.skillId);
			this.normalSkill = new NormalSkill(base.normalSkill.skillId);
			this.skillLevel = int.Parse(data[3]);
			this.created = 0;
			this.bonus = 0;
			this.expireTimeStampInSec = 0;
		}
		else
		{
			this.cardId = int.Parse(data[0]);
			this.exp = int.Parse(data[2]);
			this.level = int.Parse(data[3]);
			this.leaderSkill = new LeaderSkill(base.leaderSkill.skillId);
			this.normalSkill = new NormalSkill(base.normalSkill.skillId);
			this.skillLevel = int.Parse(data[4]);
			this.created = int.Parse(data[5]);
			if (data.Length > 6 && !string.IsNullOrEmpty(data[6]))
			{
				this.bonus = int.Parse(data[6]);
			}
			if (data.Length > 7 && !string.IsNullOrEmpty(data[7]))
			{
				this.expireTimeStampInSec = int.Parse(data[7]);
			}
		}
	}

	public int exp
	{
		get
		{
			return this._exp;
		}
		set
		{
			// Example with expType 2: setting 417 gives level 3, and any value above the max-level
			// total is stored as that total and gives maxLevel.
			int maxExp = this.LevelToExp(this.maxLevel);
			this._exp = ((value <= maxExp) ? value : maxExp);
			this.level = this.ExpToLevel(this._exp);
		}
	}

	public virtual bool isDisneyCard
	{
		get
		{
			return false;
		}
	}

	public int skillLevel
	{
		get
		{
			return this.normalSkill.level;
		}
		set
		{
			this.normalSkill.level = value;
		}
	}

	/// <summary>
	/// Membership is keyed by cardId in the global bookmark collection, and every set is followed
	/// by Game.SetStar().
	/// </summary>
	public bool bookmark
	{
		get
		{
			return Game.runtimeData.userBookmarkCards.Contains(this.cardId);
		}
		set
		{
			if (value)
			{
				Game.runtimeData.userBookmarkCards.Add(this.cardId);
			}
			else
			{
				Game.runtimeData.userBookmarkCards.Remove(this.cardId);
			}
			Game.SetStar();
		}
	}

	public int level
	{
		get
		{
			return this._level;
		}
		set
		{
			// Only the level is changed here; exp is left as it was.
			this._level = ((value <= this.maxLevel) ? value : this.maxLevel);
			this._HP = -1;
			this._recover = -1;
			this._attack = -1;
			this._ratio = -1f;
		}
	}

	public int refineLevel
	{
		get
		{
			return 0;
		}
	}

	public string levelString
	{
		get
		{
			// Below the cap the number is shown; at maxLevel a localized label replaces it.
			return (this.level < this.maxLevel) ? this.level.ToString() : Locale.t("LABEL_67");
		}
	}

	public int currentLevelExp
	{
		get
		{
			return this.exp - this.accumulativeLevelMinExp;
		}
	}

	public int currentLevelMinExp
	{
		get
		{
			return 0;
		}
	}

	/// <summary>
	/// Example with expType 2 at level 3: the band starts at LevelToExp(3)=417 and the next at
	/// LevelToExp(4)=938, so this returns 521, and a card with exp 500 has currentLevelExp 83.
	/// </summary>
	public int currentLevelMaxExp
	{
		get
		{
			return this.accumulativeLevelMaxExp - this.accumulativeLevelMinExp;
		}
	}

	public int nextLevelMinExp
	{
		get
		{
			return 0;
		}
	}

	public int nextLevelMaxExp
	{
		get
		{
			// In the same example this is LevelToExp(5)-LevelToExp(4), which is 1666-938=728.
			return this.accumulativeNextLevelMaxExp - this.accumulativeNextLevelMinExp;
		}
	}

	public int accumulativeLevelExp
	{
		get
		{
			return this.exp;
		}
	}

	public int accumulativeLevelMinExp
	{
		get
		{
			return this.LevelToExp(this.level);
		}
	}

	public int accumulativeLevelMaxExp
	{
		get
		{
			return this.accumulativeNextLevelMinExp;
		}
	}

	public int accumulativeNextLevelMinExp
	{
		get
		{
			return this.LevelToExp(this.level + 1);
		}
	}

	public int accumulativeNextLevelMaxExp
	{
		get
		{
			return this.LevelToExp(this.level + 2);
		}
	}

	public int maxLevelMaxExp
	{
		get
		{
			return this.LevelToExp(this.maxLevel);
		}
	}

	private float dataRatio
	{
		get
		{
			return (float)this.level / (float)this.maxLevel;
		}
	}

	/// <summary>
	/// MONSTER uses power 2/3, which front-loads growth; FAIRY and GOD use power 1.5, which
	/// back-loads it; every other race is linear. At dataRatio 0.5 these give about 0.63, 0.354 and
	/// 0.5, and at maxLevel all give 1.
	/// </summary>
	private float ratio
	{
		get
		{
			if (this._ratio != -1f)
			{
				return this._ratio;
			}
			switch (this.type)
			{
			case Monster.RacialType.MONSTER:
				this._ratio = UnityEngine.Mathf.Pow(this.dataRatio, 0.6666667f);
				break;
			case Monster.RacialType.FAIRY:
			case Monster.RacialType.GOD:
				this._ratio = UnityEngine.Mathf.Pow(this.dataRatio, 1.5f);
				break;
			default:
				this._ratio = this.dataRatio;
				break;
			}
			return this._ratio;
		}
	}

	public float bonusPercentage
	{
		get
		{
			// Each bonus point adds 0.3 percent, e.g. bonus 10 gives 0.03.
			return (float)this.bonus * 0.003f;
		}
	}

	public int HP
	{
		get
		{
			if (this._HP != -1)
			{
				return this._HP;
			}
			// The bonus is applied to the floored base and rounded up, e.g. baseHP 950 with bonus
			// 10 gives ceil(950*1.03)=979.
			this._HP = UnityEngine.Mathf.CeilToInt((float)this.baseHP * (1f + this.bonusPercentage));
			return this._HP;
		}
	}

	public int baseHP
	{
		get
		{
			// Interpolates from minCardHP to maxCardHP by ratio and floors, so at maxLevel it
			// reaches maxCardHP exactly; baseAttack and baseRecover below follow the same rule.
			return UnityEngine.Mathf.FloorToInt((float)this.minCardHP + (float)(this.maxCardHP - this.minCardHP) * this.ratio);
		}
	}

	public int attack
	{
		get
		{
			if (this._attack != -1)
			{
				return this._attack;
			}
			this._attack = UnityEngine.Mathf.CeilToInt((float)this.baseAttack * (1f + this.bonusPercentage));
			return this._attack;
		}
	}

	public int baseAttack
	{
		get
		{
			return UnityEngine.Mathf.FloorToInt((float)this.minCardAttack + (float)(this.maxCardAttack - this.minCardAttack) * this.ratio);
		}
	}

	public int recover
	{
		get
		{
			if (this._recover != -1)
			{
				return this._recover;
			}
			this._recover = UnityEngine.Mathf.CeilToInt((float)this.baseRecover * (1f + this.bonusPercentage));
			return this._recover;
		}
	}

	public int baseRecover
	{
		get
		{
			return UnityEngine.Mathf.FloorToInt((float)this.minCardRecover + (float)(this.maxCardRecover - this.minCardRecover) * this.ratio);
		}
	}

	public int mergeExp
	{
		get
		{
			if (this._mergeExp != -1)
			{
				return this._mergeExp;
			}
			// Linear in level above 1, e.g. base 100 with increment 10 at level 5 gives 140; the
			// value is cached after the first read.
			this._mergeExp = this.baseMergeExp + this.incMergeExp * (this.level - 1);
			return this._mergeExp;
		}
	}

	public int predictedMergeExp
	{
		get
		{
			// The product is truncated toward zero by the int cast.
			return (int)(this.mergeExpRatio * this.mergeExp);
		}
	}

	public float mergeExpRatio
	{
		get
		{
			float ratio = 1f;
			// This null check must come before the two bonus properties, which dereference the
			// upgrade target without checking it. When both match, both config factors multiply.
			if (Game.runtimeData.monsterUpgradeTarget == null)
			{
				return ratio;
			}
			if (this.isSameAttributeBonus)
			{
				ratio *= Core.Config.UPGRADE_BONUS_SAME_TYPE;
			}
			if (this.isSameGroupBonus)
			{
				ratio *= Core.Config.UPGRADE_BONUS_SAME_GROUP;
			}
			return ratio;
		}
	}

	public bool isSameAttributeBonus
	{
		get
		{
			Card monsterUpgradeTarget = Game.runtimeData.monsterUpgradeTarget;
			// Requires Game.runtimeData.monsterUpgradeTarget to be non-null.
			return base.attribute.Equals(monsterUpgradeTarget.attribute);
		}
	}

	public bool isSkillUpgradable
	{
		get
		{
			Card monsterUpgradeTarget = Game.runtimeData.monsterUpgradeTarget;
			// Reads the upgrade target's skill, not this card's.
			return monsterUpgradeTarget.normalSkill.level < monsterUpgradeTarget.normalSkill.maxLevel;
		}
	}

	public bool isSameGroupBonus
	{
		get
		{
			Card monsterUpgradeTarget = Game.runtimeData.monsterUpgradeTarget;
			// A groupId of 0 or below never grants the bonus, even when the target has the same
			// value.
			return this.groupId > 0 && this.groupId.Equals(monsterUpgradeTarget.groupId);
		}
	}

	public int mergeCoin
	{
		get
		{
			if (this._mergeCoin != -1)
			{
				return this._mergeCoin;
			}
			this._mergeCoin = this.level * 100;
			return this._mergeCoin;
		}
	}

	public int sellCoin
	{
		get
		{
			if (this._sellCoin != -1)
			{
				return this._sellCoin;
			}
			this._sellCoin = this.baseSellCoin + this.incSellCoin * (this.level - 1);
			return this._sellCoin;
		}
	}

	public int evolveCoin
	{
		get
		{
			if (this._evolveCoin != -1)
			{
				return this._evolveCoin;
			}
			// Example: maxLevel 50 with three materials in evolutionRule gives 15000.
			this._evolveCoin = this.maxLevel * 100 * this.evolutionRule.Count;
			return this._evolveCoin;
		}
	}

	public bool inDeck
	{
		get
		{
			return Game.runtimeData.teamCardIds.Contains(this.cardId);
		}
	}

	public bool isHelper
	{
		get
		{
			// With no user loaded this is false.
			return Game.runtimeData.user != null && this.cardId == Game.runtimeData.user.helperCardId;
		}
	}

	public bool inUse
	{
		get
		{
			return this.inDeck || this.isHelper;
		}
	}

	public bool readyForUpgrade
	{
		get
		{
			return this.maxLevel > 1;
		}
	}

	public bool availableForEvolve
	{
		get
		{
			return this.evolveMonsterId != 0;
		}
	}

	public bool readyForEvolution
	{
		get
		{
			if (!this.availableForEvolve)
			{
				return false;
			}
			if (this._issetReadyForEvolution)
			{
				return this._readyForEvolution;
			}
			// First tallies how many of each material id the rule lists, e.g. [5,5,7] needs two of
			// 5 and one of 7, then compares owned counts id by id and stops at the first missing
			// or short material. An empty rule leaves the answer false.
			System.Collections.Generic.Dictionary<int, int> neededCount = new System.Collections.Generic.Dictionary<int, int>();
			foreach (int materialId in this.evolutionRule)
			{
				if (neededCount.ContainsKey(materialId))
				{
					neededCount[materialId]++;
				}
				else
				{
					neededCount.Add(materialId, 1);
				}
			}
			foreach (int materialId in this.evolutionRule)
			{
				if (!Game.runtimeData.materialMonstersCount.ContainsKey(materialId))
				{
					this._readyForEvolution = false;
					break;
				}
				this._readyForEvolution = (Game.runtimeData.materialMonstersCount[materialId] >= neededCount[materialId]);
				if (!this._readyForEvolution)
				{
					break;
				}
			}
			this._issetReadyForEvolution = true;
			return this._readyForEvolution;
		}
	}

	public bool readyForSell
	{
		get
		{
			return !this.inUse;
		}
	}

	public bool viewed
	{
		get
		{
			return Game.runtimeData.viewedCardId.Contains(this.cardId);
		}
		set
		{
			if (value)
			{
				Game.runtimeData.viewedCardId.Add(this.cardId);
			}
			else
			{
				Game.runtimeData.viewedCardId.Remove(this.cardId);
			}
			// Mirrors bookmark, but for viewed ids, and saves through Game.SetViewed().
			Game.SetViewed();
		}
	}

	public bool isNew
	{
		get
		{
			return (long)(this.created + Core.Config.CARD_IS_NEW_PERIOD) >= (long)Common.getTimeStamp();
		}
	}

	public int ExpToLevel(int exp)
	{
		return Card.ExpToLevel(this, exp);
	}

	public static int ExpToLevel(Card card, int exp)
	{
		// Inverse of LevelToExp, capped at maxLevel: exp 417 with expType 2 gives
		// floor(sqrt(4.005))+1=3, while 416 gives floor(sqrt(3.995))+1=2, so the rounded-up
		// thresholds fall on level boundaries.
		int level = UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Sqrt(exp / (card.expType * 52.06164f))) + 1;
		return (level <= card.maxLevel) ? level : card.maxLevel;
	}

	public int LevelToExp(int level)
	{
		return Card.LevelToExp(this.expType, level);
	}

	public static int LevelToExp(int expType, int level)
	{
		// Computes ceil((level-1)^2 * expType * 52.06164), so level 1 always needs 0 exp.
		int result = UnityEngine.Mathf.CeilToInt(UnityEngine.Mathf.Pow((float)(level - 1), 2f) * ((float)expType * 52.06164f));
		return result;
	}

	public Card CreateCardWithExpOffset(int expDiff)
	{
		Card card = this.Clone();
		// Each Create helper changes exp through the setter on the copy, so clamping, level
		// recompute and stat cache reset apply to the copy.
		card.exp += expDiff;
		return card;
	}

	public Card CreateCardByNewExp(int newExp)
	{
		Card card = this.Clone();
		card.exp = newExp;
		return card;
	}

	public Card CreateCardByLevel(int newLevel)
	{
		Card card = this.Clone();
		card.exp = card.LevelToExp(newLevel);
		return card;
	}

	public Card Clone()
	{
		// MemberwiseClone is shallow: value fields are copied, while reference-type fields are
		// shared with the original.
		return (Card)base.MemberwiseClone();
	}

	public string ToStringData()
	{
		// Pipe-joins twelve values, with stats before the bonus is applied and refineLevel always
		// 0.
		string result = string.Concat(new object[]
		{
			this.cardId,
			"|",
			this.monsterId,
			"|",
			this.baseAttack,
			"|",
			this.baseRecover,
			"|",
			this.baseHP,
			"|",
			this.skillLevel,
			"|",
			this.level,
			"|",
			this.leaderSkill.skillId,
			"|",
			this.normalSkill.skillId,
			"|",
			this.normalSkill.cooldown,
			"|",
			this.normalSkill.level,
			"|",
			this.refineLevel
		});
		return result;
	}
}
