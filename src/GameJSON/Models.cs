namespace GameJSON
{
	// Records as the server and the data files (Resources/Data) write them.

	public class Card
	{
		public int cardId, monsterId, exp, level, skillLevel, created;
	}

	public class NormalSkill
	{
		public int normalSkillId, minCoolDown, maxCoolDown, maxLevel;
	}

	public class Monster
	{
		public int monsterId, seriesId, levelType, type, attribute, star, rare, size, maxLevel, expType, attackDuration, leaderSkill;
		public int baseMergeExp, incMergeExp, baseSellCoin, incSellCoin, baseKillCoin, incKillCoin, evolveCoin, evolveMonsterId;
		public int minCardHP, maxCardHP, minCardAttack, maxCardAttack, minCardRecover, maxCardRecover;
		public int minEnemyHP, incEnemyHP, minEnemyAttack, incEnemyAttack, minEnemyDefense, incEnemyDefense;
		public int monsterId1, monsterId2, monsterId3, monsterId4, monsterId5, shadowOffsetX, shadowOffsetY, shadowType, groupId, flags;
		public float width, height;
		public bool isUltimateEvolvable;
		public string appearFloor = string.Empty, displayLabel = string.Empty, suggestTeam = string.Empty, footerDescription = string.Empty;
		public NormalSkill normalSkill = new NormalSkill();
		public global::PLATFORM_ONLY_TYPE platformOnlyType;
	}

	public class Enemy
	{
		public int monsterId, level;
		public global::Enemy.Characteristic characteristic;
		public Enemy child;
		public LootItem lootItem;
		public Extras extras;

		/// <summary>
		/// -1 keeps the level-based value.
		/// </summary>
		public class Extras
		{
			public int HP = -1, attack = -1, defense = -1, attackDuration = -1;
			public bool cdLock;
		}
	}

	/// <summary>
	/// type is "money", "diamond", "monster", "item" or "none".
	/// </summary>
	public class LootItem
	{
		public string type;
		public int amount, itemId;
		public Card card;
	}

	public class Zone
	{
		public int zoneId;
		public string name;
		public global::Zone.Type type;
		public Stage[] stages = new Stage[0];
	}

	public class Stage
	{
		public int stageId;
		public string name;
		public global::Stage.Type type;
		public global::Stage.Scene scene;
		public Floor[] floors = new Floor[0];
	}

	/// <summary>
	/// coin and exp are what clearing the floor gives, on top of the enemies' kill coins and loot.
	/// </summary>
	public class Floor
	{
		public int floorId, stamina, coin, exp;
		public string name;
		public bool isNoRetry;
		public TOS.BgmId bossMusic = TOS.BgmId.BOSS;
		public string[] startScript = new string[0], bossScript = new string[0], endScript = new string[0];
		public Enemy[][] waves = new Enemy[0][];
	}

	/// <summary>
	/// claimed is 1 once claimed; rewardValue and extraValue are numbers written as text.
	/// </summary>
	public class Reward
	{
		public int rewardId, claimed, displayOrder, lockedCurrent, lockedTarget, startTimestamp, endTimestamp;
		public global::Reward.Type rewardType;
		public string category = string.Empty, title, rewardValue, extraValue;
		public bool isLocked;
	}

	public class PurchaseOption
	{
		public int itemId, diamonds, bonus;
		public string title, productIdentifier, currencySymbol, price, bonusTitle;
	}

	public class RankingUser
	{
		public int uid, level, monsterId, score;
		public string name;

		public RankingUser()
		{
		}

		public RankingUser(RankingUser user)
		{
			uid = user.uid;
			level = user.level;
			monsterId = user.monsterId;
			score = user.score;
			name = user.name;
		}
	}

	/// <summary>
	/// The rewardMonster fields are numbers written as text; empty means none.
	/// </summary>
	public class SevenDaysRewards
	{
		public global::Reward.Type rewardType;
		public int rewardValue, extraValue;
		public string title, rewardHeading, rewardMonsterId, rewardMonsterLv, rewardMonsterSLv, rewardMonsterExpire;
	}

	public class MenuItem
	{
		public string name, url;
		public bool useWebview;
		public MenuItem[] subMenu;
	}

	public class Guild
	{
	}

	public class Mail
	{
		public int mailId, createDate, giftValue;
		public string title, content;
	}
}
