/*
 * Defines a monster card's static data and builds it from one of three sources: a copy of an entry
 * already held in Game.database, a GameJSON record, or a row of strings split from a table. Every
 * constructor ends by parsing suggestTeam, a comma list of alternating team-id lists and intro
 * texts, into suggestTeamData, and an odd trailing item into footerDescription. Read-only helpers
 * turn the numeric type and attribute into localized labels and Element ids. shadowType checks the
 * stored shadow index against MaterialLib.shadowHeight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Monster
{
	public enum Flag
	{
		NONE,
		SKILL_LEVEL_UP,
		PERFECT_MERGE,
		BONUS_INC_1,
		BONUS_INC_2,
		BONUS_INC_3
	}

	public enum RacialType
	{
		NONE,
		HUMAN,
		MONSTER,
		FAIRY,
		DRAGON,
		GOD,
		EVOLVE,
		UPGRADE,
		DEVIL,
		BONUS
	}

	public enum RareType
	{
		NONE,
		NORMAL,
		BRONZE,
		SILVER,
		GOLD,
		PLATINUM
	}

	/// <summary>
	/// One suggested team parsed from suggestTeam. CreateTeamData fills teamId and monsterIntro;
	/// teamName is never filled by the code here.
	/// </summary>
	public class SuggestTeamData
	{
		public List<int> teamId = new List<int>();

		public List<string> teamName = new List<string>();

		public string monsterIntro = string.Empty;
	}

	public int monsterId = 1;

	public int seriesId;

	public int levelType;

	public RacialType type;

	public int attribute;

	public int star;

	public RareType rare;

	public int size;

	public float width;

	public float height;

	public int maxLevel;

	public int expType;

	public int attackDuration;

	public LeaderSkill leaderSkill;

	public NormalSkill normalSkill;

	protected int baseMergeExp;

	protected int incMergeExp;

	protected int baseSellCoin;

	protected int incSellCoin;

	protected int baseKillCoin;

	protected int incKillCoin;

	public int baseEvolveCoin;

	public int minCardHP;

	public int maxCardHP;

	public int minCardAttack;

	public int maxCardAttack;

	public int minCardRecover;

	public int maxCardRecover;

	public int minEnemyHP;

	public int incEnemyHP;

	public int minEnemyAttack;

	public int incEnemyAttack;

	public int minEnemyDefense;

	public int incEnemyDefense;

	public int evolveMonsterId;

	public List<int> evolutionRule = new List<int>();

	private int _shadowOffsetX;

	private int _shadowOffsetY;

	private int _shadowType;

	public int shadowOffsetX;

	public int shadowOffsetY;

	public int groupId;

	public Flag flags;

	public bool isUltimateEvolvable;

	public string appearFloor = string.Empty;

	public string displayLabel = string.Empty;

	public PLATFORM_ONLY_TYPE platformOnlyType;

	public string suggestTeam = string.Empty;

	public List<SuggestTeamData> suggestTeamData = new List<SuggestTeamData>();

	public string footerDescription = string.Empty;

	public string name
	{
		get
		{
			return Locale.t("MONSTER_" + monsterId);
		}
	}

	/// <summary>
	/// Maps each RacialType except NONE to a localized label. NONE, and any out-of-range value cast
	/// from data, return "??".
	/// </summary>
	public string typeName
	{
		get
		{
			switch (type)
			{
			case RacialType.HUMAN:
				return Locale.t("LABEL_92");
			case RacialType.MONSTER:
				return Locale.t("LABEL_93");
			case RacialType.FAIRY:
				return Locale.t("LABEL_94");
			case RacialType.DRAGON:
				return Locale.t("LABEL_95");
			case RacialType.GOD:
				return Locale.t("LABEL_96");
			case RacialType.EVOLVE:
				return Locale.t("LABEL_97");
			case RacialType.UPGRADE:
				return Locale.t("LABEL_98");
			case RacialType.DEVIL:
				return Locale.t("LABEL_162");
			case RacialType.BONUS:
				return Locale.t("LABEL_179");
			default:
				return "??";
			}
		}
	}

	/// <summary>
	/// The numeric order differs from the enum names: 1 is WATER and 2 is FIRE, then 3 GRASS, 4
	/// LIGHT and 5 DARK. Any other value, including 0, gives NONE.
	/// </summary>
	public Element.ID element
	{
		get
		{
			Element.ID result = Element.ID.NONE;
			switch (attribute)
			{
			case 2:
				result = Element.ID.FIRE;
				break;
			case 1:
				result = Element.ID.WATER;
				break;
			case 3:
				result = Element.ID.GRASS;
				break;
			case 4:
				result = Element.ID.LIGHT;
				break;
			case 5:
				result = Element.ID.DARK;
				break;
			}
			return result;
		}
	}

	/// <summary>
	/// The getter validates on read while the setter stores raw values, so a bad index stays stored
	/// until it is read.
	/// </summary>
	public int shadowType
	{
		get
		{
			if (MaterialLib.shadowHeight == null)
			{
				return 1;
			}
			// Valid values run from 1 to shadowHeight.Length because the type is one-based. With
			// three heights, 1 to 3 pass, while 0 or 4 are logged and replaced by 1.
			if (_shadowType > 0 && _shadowType - 1 < MaterialLib.shadowHeight.Length)
			{
				return _shadowType;
			}
			Watchdog.LogError("wrong shadowType passed from server. cardTypeReceived: " + _shadowType);
			return 1;
		}
		set
		{
			_shadowType = value;
		}
	}

	/// <summary>
	/// An unknown id is replaced by 1, so the result carries monster 1's data and monsterId reads
	/// 1, not the requested id.
	/// </summary>
	public Monster(int id)
	{
		if (!Game.database.monsters.ContainsKey(id))
		{
			id = 1;
		}
		Monster monster = Game.database.monsters[id];
		monsterId = monster.monsterId;
		seriesId = monster.seriesId;
		levelType = monster.levelType;
		type = monster.type;
		attribute = monster.attribute;
		star = monster.star;
		rare = monster.rare;
		size = monster.size;
		width = monster.width;
		height = monster.height;
		maxLevel = monster.maxLevel;
		expType = monster.expType;
		attackDuration = monster.attackDuration;
		// leaderSkill, normalSkill and evolutionRule are reference assignments, so this monster
		// shares those objects with the database entry. Changing normalSkill.level here also
		// changes it there.
		leaderSkill = monster.leaderSkill;
		normalSkill = monster.normalSkill;
		baseMergeExp = monster.baseMergeExp;
		incMergeExp = monster.incMergeExp;
		baseSellCoin = monster.baseSellCoin;
		incSellCoin = monster.incSellCoin;
		baseKillCoin = monster.baseKillCoin;
		incKillCoin = monster.incKillCoin;
		baseEvolveCoin = monster.baseEvolveCoin;
		minCardHP = monster.minCardHP;
		maxCardHP = monster.maxCardHP;
		minCardAttack = monster.minCardAttack;
		maxCardAttack = monster.maxCardAttack;
		minCardRecover = monster.minCardRecover;
		maxCardRecover = monster.maxCardRecover;
		minEnemyHP = monster.minEnemyHP;
		incEnemyHP = monster.incEnemyHP;
		minEnemyAttack = monster.minEnemyAttack;
		incEnemyAttack = monster.incEnemyAttack;
		minEnemyDefense = monster.minEnemyDefense;
		incEnemyDefense = monster.incEnemyDefense;
		evolveMonsterId = monster.evolveMonsterId;
		evolutionRule = monster.evolutionRule;
		shadowOffsetX = monster.shadowOffsetX;
		shadowOffsetY = monster.shadowOffsetY;
		// Reading the source's shadowType runs its getter, so an invalid stored index is logged
		// and copied as 1 once MaterialLib.shadowHeight exists.
		shadowType = monster.shadowType;
		groupId = monster.groupId;
		flags = monster.flags;
		isUltimateEvolvable = monster.isUltimateEvolvable;
		appearFloor = monster.appearFloor;
		displayLabel = monster.displayLabel;
		platformOnlyType = monster.platformOnlyType;
		suggestTeam = monster.suggestTeam;
		// footerDescription is copied first and may then be replaced by the trailing item of
		// suggestTeam below.
		footerDescription = monster.footerDescription;
		// Example: "1-2,intro A,3-4,intro B,footer" splits into five items. The loop takes the
		// pairs (1-2, intro A) and (3-4, intro B), and the odd fifth item becomes
		// footerDescription. An empty suggestTeam splits into one empty item, so footerDescription
		// is set to empty.
		string[] array = suggestTeam.Split(',');
		for (int i = 0; i < array.Length / 2; i++)
		{
			string idList = string.Empty;
			string text = string.Empty;
			string intro = string.Empty;
			if (array.Length > i * 2 + 0)
			{
				idList = array[i * 2 + 0];
			}
			if (array.Length > i * 2 + 1)
			{
				intro = array[i * 2 + 1];
			}
			// text stays empty and CreateTeamData ignores its second argument, so only the ids and
			// the intro are used.
			SuggestTeamData suggestTeamData = CreateTeamData(idList, text, intro);
			// Pairs whose id list yields no nonzero id are dropped.
			if (suggestTeamData.teamId.Count > 0)
			{
				Debug.LogWarning("getTeamData.teamId.Count = " + suggestTeamData.teamId.Count);
				this.suggestTeamData.Add(suggestTeamData);
			}
		}
		// An odd count means the last item has no partner, and it is taken as the footer.
		if (array.Length % 2 == 1)
		{
			this.footerDescription = array[array.Length - 1];
		}
	}

	/// <summary>
	/// type, rare and flags are plain int casts, so unknown numbers are kept as they are rather
	/// than rejected.
	/// </summary>
	public Monster(GameJSON.Monster monsterData)
	{
		monsterId = monsterData.monsterId;
		seriesId = monsterData.seriesId;
		levelType = monsterData.levelType;
		type = (RacialType)monsterData.type;
		attribute = monsterData.attribute;
		star = monsterData.star;
		rare = (RareType)monsterData.rare;
		size = monsterData.size;
		width = monsterData.width;
		height = monsterData.height;
		maxLevel = monsterData.maxLevel;
		expType = monsterData.expType;
		attackDuration = monsterData.attackDuration;
		leaderSkill = new LeaderSkill(monsterData.leaderSkill);
		normalSkill = new NormalSkill(monsterData.normalSkill);
		baseMergeExp = monsterData.baseMergeExp;
		incMergeExp = monsterData.incMergeExp;
		baseSellCoin = monsterData.baseSellCoin;
		incSellCoin = monsterData.incSellCoin;
		baseKillCoin = monsterData.baseKillCoin;
		incKillCoin = monsterData.incKillCoin;
		baseEvolveCoin = monsterData.evolveCoin;
		minCardHP = monsterData.minCardHP;
		maxCardHP = monsterData.maxCardHP;
		minCardAttack = monsterData.minCardAttack;
		maxCardAttack = monsterData.maxCardAttack;
		minCardRecover = monsterData.minCardRecover;
		maxCardRecover = monsterData.maxCardRecover;
		minEnemyHP = monsterData.minEnemyHP;
		incEnemyHP = monsterData.incEnemyHP;
		minEnemyAttack = monsterData.minEnemyAttack;
		incEnemyAttack = monsterData.incEnemyAttack;
		minEnemyDefense = monsterData.minEnemyDefense;
		incEnemyDefense = monsterData.incEnemyDefense;
		evolveMonsterId = monsterData.evolveMonsterId;
		// Only nonzero ids among monsterId1 to monsterId5 are kept, in that order, so
		// evolutionRule holds between zero and five ids. For example, 10, 0, 12, 0, 0 gives [10,
		// 12].
		if (monsterData.monsterId1 != 0)
		{
			evolutionRule.Add(monsterData.monsterId1);
		}
		if (monsterData.monsterId2 != 0)
		{
			evolutionRule.Add(monsterData.monsterId2);
		}
		if (monsterData.monsterId3 != 0)
		{
			evolutionRule.Add(monsterData.monsterId3);
		}
		if (monsterData.monsterId4 != 0)
		{
			evolutionRule.Add(monsterData.monsterId4);
		}
		if (monsterData.monsterId5 != 0)
		{
			evolutionRule.Add(monsterData.monsterId5);
		}
		shadowOffsetX = monsterData.shadowOffsetX;
		shadowOffsetY = monsterData.shadowOffsetY;
		shadowType = monsterData.shadowType;
		groupId = monsterData.groupId;
		flags = (Flag)monsterData.flags;
		isUltimateEvolvable = monsterData.isUltimateEvolvable;
		appearFloor = monsterData.appearFloor;
		displayLabel = monsterData.displayLabel;
		platformOnlyType = monsterData.platformOnlyType;
		suggestTeam = monsterData.suggestTeam;
		footerDescription = monsterData.footerDescription;
		// Same suggestTeam parsing as the id constructor: alternating id lists and intros, with an
		// odd trailing item as the footer.
		string[] array = suggestTeam.Split(',');
		for (int i = 0; i < array.Length / 2; i++)
		{
			string idList = string.Empty;
			string text = string.Empty;
			string intro = string.Empty;
			if (array.Length > i * 2 + 0)
			{
				idList = array[i * 2 + 0];
			}
			if (array.Length > i * 2 + 1)
			{
				intro = array[i * 2 + 1];
			}
			SuggestTeamData suggestTeamData = CreateTeamData(idList, text, intro);
			if (suggestTeamData.teamId.Count > 0)
			{
				Debug.LogWarning("getTeamData.teamId.Count = " + suggestTeamData.teamId.Count);
				this.suggestTeamData.Add(suggestTeamData);
			}
		}
		if (array.Length % 2 == 1)
		{
			this.footerDescription = array[array.Length - 1];
		}
	}

	/// <summary>
	/// Builds from a table row. Indices 0 to 42 are required and parsed with int.Parse, which
	/// throws on non-numeric text. Index 43 is not read, and 44 to 50 are optional, read only when
	/// the row is long enough.
	/// </summary>
	public Monster(string[] monsterData)
	{
		monsterId = int.Parse(monsterData[0]);
		seriesId = int.Parse(monsterData[1]);
		levelType = int.Parse(monsterData[2]);
		type = (RacialType)int.Parse(monsterData[3]);
		attribute = int.Parse(monsterData[4]);
		star = int.Parse(monsterData[5]);
		rare = (RareType)int.Parse(monsterData[6]);
		size = int.Parse(monsterData[7]);
		// Convert.ToSingle uses the current culture, so the decimal separator in width and height
		// must match it.
		width = Convert.ToSingle(monsterData[8]);
		height = Convert.ToSingle(monsterData[9]);
		maxLevel = int.Parse(monsterData[10]);
		expType = int.Parse(monsterData[11]);
		attackDuration = int.Parse(monsterData[12]);
		// NormalSkill looks its id up by position in Game.database.normalSkills, so an id past
		// that list yields a skill with zero cooldowns and a zero level cap.
		leaderSkill = new LeaderSkill(int.Parse(monsterData[13]));
		normalSkill = new NormalSkill(int.Parse(monsterData[14]));
		baseMergeExp = int.Parse(monsterData[15]);
		incMergeExp = int.Parse(monsterData[16]);
		baseSellCoin = int.Parse(monsterData[17]);
		incSellCoin = int.Parse(monsterData[18]);
		baseKillCoin = int.Parse(monsterData[19]);
		incKillCoin = int.Parse(monsterData[20]);
		baseEvolveCoin = int.Parse(monsterData[21]);
		minCardHP = int.Parse(monsterData[22]);
		maxCardHP = int.Parse(monsterData[23]);
		minCardAttack = int.Parse(monsterData[24]);
		maxCardAttack = int.Parse(monsterData[25]);
		minCardRecover = int.Parse(monsterData[26]);
		maxCardRecover = int.Parse(monsterData[27]);
		minEnemyHP = int.Parse(monsterData[28]);
		incEnemyHP = int.Parse(monsterData[29]);
		minEnemyAttack = int.Parse(monsterData[30]);
		incEnemyAttack = int.Parse(monsterData[31]);
		minEnemyDefense = int.Parse(monsterData[32]);
		incEnemyDefense = int.Parse(monsterData[33]);
		evolveMonsterId = int.Parse(monsterData[34]);
		// Columns 35 to 39 fill evolutionRule the same way as monsterId1 to monsterId5 in the JSON
		// constructor, skipping zeros.
		if (int.Parse(monsterData[35]) != 0)
		{
			evolutionRule.Add(int.Parse(monsterData[35]));
		}
		if (int.Parse(monsterData[36]) != 0)
		{
			evolutionRule.Add(int.Parse(monsterData[36]));
		}
		if (int.Parse(monsterData[37]) != 0)
		{
			evolutionRule.Add(int.Parse(monsterData[37]));
		}
		if (int.Parse(monsterData[38]) != 0)
		{
			evolutionRule.Add(int.Parse(monsterData[38]));
		}
		if (int.Parse(monsterData[39]) != 0)
		{
			evolutionRule.Add(int.Parse(monsterData[39]));
		}
		shadowOffsetX = int.Parse(monsterData[40]);
		shadowOffsetY = int.Parse(monsterData[41]);
		shadowType = int.Parse(monsterData[42]);
		if (monsterData.Length > 44)
		{
			groupId = int.Parse(monsterData[44]);
		}
		// This row format has no flags column, so flags come from these fixed monster ids; every
		// other id keeps NONE.
		if (monsterId == 292)
		{
			flags = Flag.SKILL_LEVEL_UP;
		}
		if (monsterId == 400)
		{
			flags = Flag.PERFECT_MERGE;
		}
		if (monsterId == 423)
		{
			flags = Flag.BONUS_INC_1;
		}
		if (monsterId == 424)
		{
			flags = Flag.BONUS_INC_2;
		}
		if (monsterId == 425)
		{
			flags = Flag.BONUS_INC_3;
		}
		if (monsterData.Length > 45)
		{
			// Only the exact text "1" counts as true; "true" or " 1" give false.
			isUltimateEvolvable = monsterData[45] == "1";
		}
		if (monsterData.Length > 46)
		{
			appearFloor = monsterData[46];
		}
		if (monsterData.Length > 47)
		{
			displayLabel = monsterData[47];
		}
		if (monsterData.Length > 48)
		{
			platformOnlyType = (PLATFORM_ONLY_TYPE)MParser.ParseToInt(ref monsterData[48]);
		}
		if (monsterData.Length > 49)
		{
			suggestTeam = monsterData[49];
		}
		if (monsterData.Length > 50)
		{
			footerDescription = monsterData[50];
		}
		// Same suggestTeam parsing as the other constructors. A row with 49 or fewer items leaves
		// suggestTeam empty, so footerDescription ends empty too.
		string[] array = suggestTeam.Split(',');
		for (int i = 0; i < array.Length / 2; i++)
		{
			string idList = string.Empty;
			string text = string.Empty;
			string intro = string.Empty;
			if (array.Length > i * 2 + 0)
			{
				idList = array[i * 2 + 0];
			}
			if (array.Length > i * 2 + 1)
			{
				intro = array[i * 2 + 1];
			}
			SuggestTeamData suggestTeamData = CreateTeamData(idList, text, intro);
			if (suggestTeamData.teamId.Count > 0)
			{
				Debug.LogWarning("getTeamData.teamId.Count = " + suggestTeamData.teamId.Count);
				this.suggestTeamData.Add(suggestTeamData);
			}
		}
		if (array.Length % 2 == 1)
		{
			this.footerDescription = array[array.Length - 1];
		}
	}

	/// <summary>
	/// Turns one dash-separated id list into a SuggestTeamData, keeping each id whose parsed value
	/// is nonzero. nameList is not used.
	/// </summary>
	public SuggestTeamData CreateTeamData(string idList, string nameList, string intro)
	{
		SuggestTeamData suggestTeamData = new SuggestTeamData();
		List<int> teamId = new List<int>();
		foreach (string value in idList.Split('-'))
		{
			string id = value;
			int monsterId = MParser.ParseToInt(ref id);
			if (monsterId != 0)
			{
				teamId.Add(monsterId);
			}
		}
		// With no usable id the record keeps its own empty teamId list, which the constructors use
		// to drop the pair.
		if (teamId.Count > 0)
		{
			suggestTeamData.teamId = teamId;
		}
		suggestTeamData.monsterIntro = intro;
		return suggestTeamData;
	}
}
