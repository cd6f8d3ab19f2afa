/*
 * Holds the battle-time stats for enemies, the player's party and each party monster. Most numbers
 * sit inside MFloatParam, MIntParam or ManagedFloat wrappers and are read and written through
 * properties. EnemyData is built from an Enemy definition plus its EnemyInstance; each turn
 * UpdateRound counts down its attack rounds and calls back into the instance to refresh the
 * display and attack. PlayerData keeps party-wide HP, heal and parry values in static fields, so
 * constructing a new PlayerData resets them for every reader. PlayerMonsterData holds one card's
 * stats and cooldowns, and its nested NormalSkill2Condition tests whether a combined skill's
 * required monsters are in the formation; InitActiveSkill2Lv must run before
 * HaveSecondNormalSkillAndSetTheSkill can pick the highest-priority usable one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using OBDEZA;

/// <summary>
/// Per-enemy battle state built from an Enemy definition. The EnemyInstance it holds receives the
/// display and attack callbacks when the round counter runs out.
/// </summary>
public class EnemyData
{
	// Attribute
	public ManagedFloat mDefenceManager = new ManagedFloat(0);
	// DO NOT TOUCH IT
	public const float ONE_PORTION_SIZE = 0.1171875f;
	// Data
	public Enemy mData;
	/// <summary>
	/// Set only when the enemy has a child and cannot evolve; additionalEnemy then holds the child
	/// chain.
	/// </summary>
	public bool isMultipleHPBoss = false;
	public EnemyInstance mExists;
	public int monsterIndex = 0;
	MFloatParam _mMaxHP;
	MFloatParam _mCurrentHP;
	public int mLevel;
	MIntParam _mElement;
	MIntParam _mOriElement;
	MFloatParam _mAttack;
	MFloatParam _mAttackAddedValue;
	public MIntParam _mTotalReadyRound;
	public MIntParam _mReadyRound;
	public int lootType = 0;
	public Card mItem = null;
	public int itemId = 0;
	public int mMoney = 0;
	/// <summary>
	/// Added to with +=, so the constructor's loot amount and any later CalculateLoot amounts
	/// accumulate.
	/// </summary>
	public int mTreasureMoney = 0;

	// Portion
	public float width = 0.35f;
	/// <summary>
	/// These 0.35 defaults last only until the public constructor overwrites width and height from
	/// the portions.
	/// </summary>
	public float height = 0.35f;
	public float widthPortion = 0;
	public float heightPortion = 0;
	// Public Member
	public int secondaryElement = -1;
	public int primaryElement = -1;
	public bool haveEvolution = false;
	public EnemyAttribute enemyAttribute = null;
	public List<Enemy> additionalEnemy = null;
	// Private---------------------------------------------------

	private EnemyData(int index) {
		Init();
	}
	public EnemyData(int index, Enemy theEnemy, EnemyInstance theExists)
	{
		// Init must come first, because every property below dereferences a wrapper; without it
		// the first setter would throw NullReferenceException.
		Init();

		monsterIndex = index;
		// Address Existance
		mExists = theExists;

		// Data settlement
		InitNonDisplayData(theEnemy);

		// InitNonDisplayData has already run, so mTotalReadyRound is set before the ready-round
		// logic below reads it. The element assignment chains through the mElement setter and then
		// its getter.
		mOriElement = mElement = theEnemy.attribute;
		mMoney = theEnemy.killCoin;
		// Repeats the loot fields InitNonDisplayData already set, and also adds the loot amount to
		// the treasure money.
		if (theEnemy.lootItem != null)
		{
			lootType = (int)theEnemy.lootItem.type;
			mItem = theEnemy.lootItem.card;
			itemId = theEnemy.lootItem.itemId;
			mTreasureMoney += theEnemy.lootItem.amount;
		}

		// A steady enemy waits its full attackDuration before the first attack; otherwise the wait
		// is random. For an attackDuration of 3, the bounds passed are ceil(1.5) = 2 and 5.
		if (theEnemy.steadyAttackDuration) mReadyRound = mTotalReadyRound;
		else
		{
			mReadyRound = RandLib.Range(
				(int)Mathf.Ceil(theEnemy.attackDuration / 2f),
				theEnemy.attackDuration + 2, 3);
		}
		// A positive initAttackDuration overrides both the steady and the random first wait.
		if (theEnemy.initAttackDuration > 0)
		{
			mReadyRound = theEnemy.initAttackDuration;
		}

		// Portion
		widthPortion = theEnemy.width;
		// Both portions are taken before the overrides below, and width and height are derived
		// from them only at the end.
		heightPortion = theEnemy.height;
		if (theEnemy.child != null) {
			if( theEnemy.canEvolve ) {
				haveEvolution = true;
			}
			else {
				isMultipleHPBoss = true;
				SetAdditionalHP();
			}
		}
		// Forces this monster's height portion before the height is scaled.
		if (theEnemy.monsterId == 129) {
			heightPortion = 3.6f;
		}
		width = ONE_PORTION_SIZE * widthPortion;
		height = ONE_PORTION_SIZE * heightPortion;
	}
	// Expose the variables

	public int mElement {
		get {return _mElement.Value;}
		set {_mElement.Value = value;}
	}
	public int mOriElement {
		get {return _mOriElement.Value;}
		set {_mOriElement.Value = value;}
	}
	public float mMaxHP {
		get {return _mMaxHP.Value;}
		set {_mMaxHP.Value = value;}

	}
	public float mCurrentHP {
		get {return _mCurrentHP.Value;}
		set {_mCurrentHP.Value = value;}

	}
	/// <summary>
	/// The getter adds the bonus, but the setter writes only the base. After writing 10 with a
	/// bonus of 5, reading gives 15.
	/// </summary>
	public float mAttack {
		get {return _mAttack.Value + mAttackAddedValue;}
		set {_mAttack.Value = value;}
	}
	public float mAttackAddedValue {
		get {return _mAttackAddedValue.Value;}
		set {_mAttackAddedValue.Value = value;}
	}
	public float mDefence {
		get {return mDefenceManager.Value;}
	}
	public int mTotalReadyRound {
		get {return _mTotalReadyRound.Value;}
		set {_mTotalReadyRound.Value = value;}
	}
	public int mReadyRound {
		get {return _mReadyRound.Value;}
		set {_mReadyRound.Value = value;}
	}

	// Further to initialize
	private void Init() {
		// Replaces each wrapper with a fresh one. The defence manager is re-initialized in place
		// instead, so the same ManagedFloat object is kept.
		_mMaxHP = new MFloatParam();
		_mCurrentHP = new MFloatParam();
		_mElement = new MIntParam();
		_mOriElement = new MIntParam();
		_mAttack = new MFloatParam();
		mDefenceManager.ReInit(0);
		_mTotalReadyRound = new MIntParam();
		_mReadyRound = new MIntParam();
		_mAttackAddedValue = new MFloatParam();
	}

	// Attention: enemy stat change will be located at here, but element shouldn't be here cause it is level design
	// But it is no problem to split this if condition cause duplicated assignment is harmless
	public void InitNonDisplayData(Enemy theEnemy)
	{
		// Public and callable again with another Enemy: it refills current HP to the new maximum
		// and clears the attack bonus. It leaves element, money and the current ready round alone.
		mData = theEnemy;

		// display elements
		mCurrentHP = mMaxHP = theEnemy.HP;
		mLevel = theEnemy.level;
		mAttack = theEnemy.attack;
		mAttackAddedValue = 0;
		mDefenceManager.ReInit(theEnemy.defense);
		mTotalReadyRound = theEnemy.attackDuration;

		if (theEnemy.lootItem != null) {
			lootType = (int)theEnemy.lootItem.type;
			mItem = theEnemy.lootItem.card;
			itemId = theEnemy.lootItem.itemId;
		}
	}
	/// <summary>
	/// A null loot is ignored. Otherwise it overwrites the loot fields and adds the amount to the
	/// treasure money.
	/// </summary>
	public void CalculateLoot(Loot lootItem) {
		if (lootItem != null) {
			lootType = (int)lootItem.type;
			mItem = lootItem.card;
			itemId = lootItem.itemId;
			mTreasureMoney += lootItem.amount;
		}
	}
	// Settle Round, if to attack, attack
	public void UpdateRound()
	{
		// Dead enemies neither count down nor attack.
		if(!mExists.isDead)
		{
			mReadyRound--;
			// On reaching zero, the display is refreshed while the counter shows 0. The counter
			// then reloads from the total before Attack runs. For example, with a total of 3 and a
			// counter of 1: the display shows 0, the counter becomes 3, then the enemy attacks.
			if(mReadyRound <= 0)
			{
				mReadyRound = 0;
				mExists.UpdateRoundDisplay();
				mReadyRound = mTotalReadyRound;
				mExists.Attack();
			}
			else
			{
				mExists.UpdateRoundDisplay ();
			}
		}
	}

	/// <summary>
	/// Returns 0 for zero or negative HP, so the ratio never goes below 0.
	/// </summary>
	public float GetHPRatio() {
		if (mCurrentHP <= 0) {
			return 0;
		}
		else return mCurrentHP / mMaxHP;
	}
	/// <summary>
	/// Same rectangle as GetUV, using this enemy's own portions. It gives an x offset that centres
	/// the sprite, a y of 0, a width and a height, all as fractions of the texture size. For a
	/// widthPortion of 2 on a 340-wide texture, the width is 0.5 and x is 0.25.
	/// </summary>
	public Float4 GetUVGamePlay(Texture tex)
	{
		float iconTexWidth = tex.width;
		float iconTexHeight = tex.height;
		return new Float4(0.5f - (widthPortion * 85) / iconTexWidth / 2, 0, (widthPortion * 85) / iconTexWidth,(heightPortion * 85 )/ iconTexHeight);
	}
	public static Float4 GetUV(Texture tex, float widthPortion, float heightPortion)
	{
		float iconTexWidth = tex.width;
		float iconTexHeight = tex.height;
		return new Float4(0.5f - (widthPortion * 85) / iconTexWidth / 2, 0, (widthPortion * 85) / iconTexWidth,(heightPortion * 85 )/ iconTexHeight);
	}
	/// <summary>
	/// Returns each wave enemy's left edge so the whole row is centred, scaled by
	/// GUILibObject.width. For widths 2 and 4, the total is 0.703125, so the first enemy starts at
	/// 0.1484375 and the second at 0.3828125, each times the screen width.
	/// </summary>
	public static float[] GetEnemyXPosS()
	{
		float[] xOffset = new float[Game.runtimeData.currentWave.enemies.Count];
		float totalEnemyWidth = 0;
		float currentEnemyWidth = 0;
		for (int i = 0; i < xOffset.Length; i++) {
			totalEnemyWidth += Game.runtimeData.currentWave.enemies[i].width * ONE_PORTION_SIZE;
		}

		for (int i = 0; i < xOffset.Length; i++) {
			xOffset[i] = (0.5f - totalEnemyWidth / 2 + currentEnemyWidth) * GUILibObject.width;
			currentEnemyWidth += Game.runtimeData.currentWave.enemies[i].width * ONE_PORTION_SIZE;
		}

		return xOffset;
	}
	/// <summary>
	/// Walks the child links from mData, excluding mData itself. A chain A→B→C yields [B, C].
	/// </summary>
	private void SetAdditionalHP() {
		additionalEnemy = new List<Enemy>();
		for (Enemy tmp = mData; tmp.child != null;) {
			additionalEnemy.Add(tmp.child);
			tmp = tmp.child;
		}
	}
}
/// <summary>
/// Party-wide player state. Its HP, heal, parry and defence values are static, so every reader
/// shares them and each construction resets them.
/// </summary>
public class PlayerData {
	public static ManagedFloat playerDenfenceManager = new ManagedFloat(0);
	public static PartySkill[] partySkills;

	/// <summary>
	/// Indexed by monster element, so every element must be in the range 0–5.
	/// </summary>
	public static bool[] HaveElementMonsters = new bool[6];
	public static ManagedFloat parryManager = new ManagedFloat(0);
	public static ManagedActivation managedAttributeChange = new ManagedActivation();
	// Attribute
	private Card _mHelperCard;
	private static MFloatParam _mOriMaxHP, _mMaxHP, _mCurrentHP, _mOriHeal;
	// Data
	public PlayerMonsterData[] mTeamMember;
	public PlayerMonsterData mTeamHelper;
	// Public -------------------------------------------
	public static float mOriMaxHP
	{
		get {return _mOriMaxHP.Value;}
		set {_mOriMaxHP.Value = value;}
	}
	public static float mMaxHP {
		get {return _mMaxHP.Value;}
		set {_mMaxHP.Value = value;}
	}
	public static float mCurrentHP {
		get {return _mCurrentHP.Value;}
		set {_mCurrentHP.Value = value;}
	}
	public static float mOriHeal {
		get {return _mOriHeal.Value;}
		set {_mOriHeal.Value = value;}
	}
	/// <summary>
	/// Sums the current mRecover of each monster in the level formation live, unlike mOriHeal,
	/// which is a snapshot taken at construction.
	/// </summary>
	public static float mHeal {
		get {
			float fValue = 0;
			for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
				fValue+=Labyrinth.LevelPlayerMonster[i].mData.mRecover;
			}
			return fValue;
		}
	}
	/// <summary>
	/// Weights each monster's recovery by its multiplier. Recover 100 at ×1.5 plus recover 50 at ×1
	/// gives 200.
	/// </summary>
	public static float mFinalHeal {
		get {
			float[] fValue = new float[1];
			for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
				fValue[0]+=Labyrinth.LevelPlayerMonster[i].mData.mRecover * Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier;
			}
			return fValue[0];
		}
	}
	public static float parryRate {
		get { return parryManager.Value; }
	}
	/// <summary>
	/// Sums HP × HP multiplier over the formation and refills current HP to that maximum.
	/// </summary>
	public static void InitMaxHP() {
		float fNewValue = 0f;
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
			fNewValue += Labyrinth.LevelPlayerMonster[i].mData.mHP * Labyrinth.LevelPlayerMonster[i].mData.mHPMultiplier;
		}
		mCurrentHP = mMaxHP = fNewValue;
	}
	/// <summary>
	/// Recomputes the maximum without ever healing. With current HP at 800, a new maximum of 1000
	/// keeps 800, while a new maximum of 600 lowers it to 600.
	/// </summary>
	public static void ReInitMaxHP() {
		float ratioValue = mCurrentHP;
		InitMaxHP();
		if( ratioValue < mCurrentHP ) {
			mCurrentHP = ratioValue;
		}

		// The text truncates both values to whole numbers.
		Labyrinth.playerHP_JText.text = ((int)mCurrentHP).ToString() + "/" + ((int)mMaxHP).ToString();
		if (mCurrentHP > 0) {
			// While alive, the bar is held at 1% or more, so a sliver stays visible.
			Labyrinth.newHPBar.ChangeTo(mCurrentHP/mMaxHP < 0.01f ? 0.01f : mCurrentHP/mMaxHP, 0.4f);
		}
		else {
			Labyrinth.newHPBar.ChangeTo(0f, 0.4f);
		}
		Labyrinth.CalculateDisplayKiller();
	}

	// Constructors
	public PlayerData(Card[] card, Card helperCard, int[] overridePic = null)
	{
		// Replaces the static wrappers, so values left from a previous party do not carry over.
		playerDenfenceManager = new ManagedFloat(0);
		_mOriMaxHP = new MFloatParam();
		_mMaxHP = new MFloatParam();
		_mCurrentHP = new MFloatParam();
		_mOriHeal = new MFloatParam();
		parryManager = new ManagedFloat(0);
		_mHelperCard = helperCard;
		// ReadyTeam must fill the team before CountPlayerHP and CountHeal read it.
		ReadyTeam(card, overridePic);

		float value = (float)CountPlayerHP();
		mCurrentHP = value;
		mMaxHP = value;
		mOriMaxHP = value;
		mOriHeal = CountHeal();
		managedAttributeChange.Reset();
	}

	// Tools
	public void ReadyTeam(Card[] cards, int[] overridePic = null)
	{
		// Clears the element flags before the new team sets them again.
		for(int i = 0; i < 6; i++)
			HaveElementMonsters[i] = false;

		// Has five slots. A cards array longer than 5 throws; a shorter one leaves the remaining
		// slots null.
		mTeamMember = new PlayerMonsterData[5];
		for(int i = 0; i < cards.Length; i++)
		{
			if(cards[i] != null)
			{
				// The slot index selects overridePic[i]. The helper passes 5, so with a helper,
				// overridePic needs six entries.
				mTeamMember[i] = new PlayerMonsterData(i, cards[i], overridePic);
				HaveElementMonsters[mTeamMember[i].mElement] = true;
			}
			else
			{
				mTeamMember[i] = null;
			}
		}
		if(_mHelperCard != null)
		{
			mTeamHelper = new PlayerMonsterData(5, _mHelperCard, overridePic);
			HaveElementMonsters[mTeamHelper.mElement] = true;
		}
		else
		{
			mTeamHelper = null;
		}
	}
	public PlayerMonsterData GetTeamMember(int index)
	{
		return mTeamMember[index];
	}
	public PlayerMonsterData GetTeamHelper()
	{
		return mTeamHelper;
	}
	/// <summary>
	/// Adds raw card HP without the HP multiplier that InitMaxHP applies.
	/// </summary>
	public float CountPlayerHP()
	{
		float value = 0;
		for (int i = 0; i < 5; i++)
		{
			if(mTeamMember[i] != null)
			{
				value += mTeamMember[i].mHP;
			}
		}
		if(mTeamHelper != null)
		{
			value += mTeamHelper.mHP;
		}
		return value;
	}
	/// <summary>
	/// Uses each monster's managed recover value, so any current changes to it are included.
	/// </summary>
	public float CountHeal()
	{
		float value = 0;
		for (int i = 0; i < 5; i++)
		{
			if(mTeamMember[i] != null)
			{
				value += mTeamMember[i].mRecover;
			}
		}
		if(mTeamHelper != null)
		{
			value += mTeamHelper.mRecover;
		}
		return value;
	}

	/// <summary>
	/// Scans only the first statusCounter entries of Labyrinth.status.
	/// </summary>
	public static bool HaveStatus(int id)
	{
		for (int i = 0; i < Labyrinth.statusCounter; ++i)
		{
			if (Labyrinth.status[i].id == id)
				return true;
		}
		return false;
	}
	public static bool HaveStatusGroup(int groupID)
	{
		for (int i = 0; i < Labyrinth.statusCounter; ++i)
		{
			if (Labyrinth.status[i].grouping == groupID)
				return true;
		}
		return false;
	}
	public static bool HaveBadStatus(int id)
	{
		for (int i = 0; i < Labyrinth.statusBadCounter; ++i)
		{
			if (Labyrinth.statusBad[i].id == id)
				return true;
		}
		return false;
	}
	/// <summary>
	/// Returns null when no bad status with that id is active.
	/// </summary>
	public static PlayerStatus GetBadStatus(int id)
	{
		for (int i = 0; i < Labyrinth.statusBadCounter; ++i)
		{
			if (Labyrinth.statusBad[i].id == id)
				return Labyrinth.statusBad[i];
		}
		return null;
	}
}
/// <summary>
/// One party monster's stats, cooldowns and skills, taken from its card when constructed.
/// </summary>
public class PlayerMonsterData
{
	public int overridePic;
	/// <summary>
	/// Stored as 1 or 0 in an MIntParam.
	/// </summary>
	public bool skillState {
		get {return _skillState.Value == 1;}
		set {
			_skillState.Value = value ? 1 : 0;
		}
	}
	public Card mData;
	public PlayerMonsterInstance playerMonsterInstance;
	public int race;
	public int[] allRace;
	public string mName;
	public int id;
	public float mCurrentPower {
		get { return _mCurrentPower.Value; }
		set { _mCurrentPower.Value = value; }
	}
	public float mAimPower {
		get {return _mAimPower.Value; }
		set {_mAimPower.Value = value; }
	}
	MIntParam _mElement = new MIntParam();
	public int mElement {
		get {return _mElement.Value;}
		set {_mElement.Value = value;}
	}
	MFloatParam _mOriAttack = new MFloatParam();
	public float mOriAttack {
		get {return _mOriAttack.Value;}
		set {_mOriAttack.Value = value;}
	}
	MFloatParam _mOriRecover = new MFloatParam();
	public float mOriRecover {
		get {return _mOriRecover.Value;}
		set {_mOriRecover.Value = value;}
	}
	MFloatParam _mOriHP = new MFloatParam();
	public float mOriHP {
		get {return _mOriHP.Value;}
		set {_mOriHP.Value = value;}
	}
	MFloatParam _mHP = new MFloatParam();
	public float mHP {
		get {return _mHP.Value;}
		set {_mHP.Value = value;}
	}
	/// <summary>
	/// Starts at 1, so HP is unscaled until something changes the multiplier.
	/// </summary>
	public ManagedFloat mHPMultiplierManager = new ManagedFloat(1);
	public ManagedFloat mRecoverManager;
	public ManagedFloat mAttackManager;
	public float mAttack {
		get {return mAttackManager.Value;}
	}
	public float mRecover {
		get {return mRecoverManager.Value;}
	}
	MFloatParam _mRecoverMultiplier = new MFloatParam();
	public float mRecoverMultiplier {
		get {return _mRecoverMultiplier.Value;}
		set {_mRecoverMultiplier.Value = value;}
	}

	public float mHPMultiplier{
		get {return mHPMultiplierManager.Value;}
	}
	MIntParam _totalActiveSkillRound = new MIntParam();
	public int totalActiveSkillRound {
    	get { return _totalActiveSkillRound.Value; }
		set { _totalActiveSkillRound.Value = value; }
	}
	MIntParam _currentActiveSkillRound = new MIntParam();
	public int currentActiveSkillRound {
    	get { return _currentActiveSkillRound.Value; }
		set { _currentActiveSkillRound.Value = value; }
	}
	public NormalSkill mActiveSkill;
	// Passive skill of the current monster
	public LeaderSkill mPassiveSkill;
	MFloatParam _mCurrentPower = new MFloatParam();
	MFloatParam _mAimPower = new MFloatParam();
	MIntParam _skillState = new MIntParam();

	public VoidDelegateRefFloatPI alterPlayerAttackEvent;
	/// <summary>
	/// Requires theCard.normalSkill to be non-null, because its cooldowns are read below.
	/// </summary>
	public PlayerMonsterData(int index, Card theCard, int[] overridePic)
	{
		skillState = false;
		if (overridePic != null) {
			this.overridePic = overridePic [index];
		} else {
			this.overridePic = 0;
		}
		mData = theCard;
		mName = theCard.name;
		id = theCard.monsterId;
		mOriHP = mHP = theCard.HP;
		mOriAttack = mData.attack;
		mOriRecover = mData.recover;
		// The managers start at the card's base values, and the mOri fields keep those same bases.
		mRecoverManager = new ManagedFloat(mData.recover);
		mAttackManager = new ManagedFloat(mData.attack);
		mRecoverMultiplier = 1;
		mHPMultiplierManager.ReInit(1);
		mActiveSkill = mData.normalSkill;
		mPassiveSkill = mData.leaderSkill;
		mAimPower = 0;
		mElement = theCard.attribute;

		// For Cooling
		totalActiveSkillRound = mData.normalSkill.cooldown;
		// Cooldown starts at the skill's initial value, not at the full cooldown.
		currentActiveSkillRound = mData.normalSkill.initialCoolDown;
		race = (int)theCard.type;
	}
	public bool IsRace (int race)
	{
		if (this.race == race) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// True if any entry matches; an empty array gives false.
	/// </summary>
	public bool IsRace(int[] in_race)
	{
		for (int i = 0; i < in_race.Length; i++){
			if (IsRace (in_race [i])) {
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// One combined skill and the monsters it needs present together in the formation.
	/// </summary>
	public class NormalSkill2Condition 
	{
        private bool cannotUseThisSkill;
		public CombineNormalSkill combineNormalSkill;

		public MIntParam _minLevel = new MIntParam(0);
		public protectedIntArray monsterID = new protectedIntArray(0);
		
		public NormalSkill normalSkill;
		public ActiveSkill activeSkill;
		public PlayerMonsterInstance[] currentSkillPlayers;
		
		public NormalSkill2Condition(CombineNormalSkill combineNormalSkill)
		{
			this.combineNormalSkill = combineNormalSkill;
            // Zeros are removed from the required IDs. SPECIFIC then appends the base monster, so
            // typeValue [12, 0, 0] with base 7 requires [12, 7].
            int[] tempTypeValue = combineNormalSkill.typeValue.ToArray();
			tempTypeValue = ArrayLib.RemoveAll(tempTypeValue, 0);
			switch(combineNormalSkill.type)
			{
			case CombineNormalSkill.Type.SPECIFIC:
				tempTypeValue = ArrayLib.Add(tempTypeValue, combineNormalSkill.baseMonsterId);
				break;
			// The leader and helper are checked only here, at construction.
			case CombineNormalSkill.Type.SPECIFIC_LEADER:
                // Only usable when the base monster is the leader and the required monster is the helper
				if (tempTypeValue.Length == 1
					&& Labyrinth.playerLeader != null 
                    && Labyrinth.playerHelper != null
                    &&
                    Labyrinth.playerLeader.mData.mData.monsterId == combineNormalSkill.baseMonsterId
                    && Labyrinth.playerHelper.mData.mData.monsterId == tempTypeValue[0]
			   )
				{
					tempTypeValue = ArrayLib.Add(tempTypeValue, combineNormalSkill.baseMonsterId);
					this.cannotUseThisSkill = false;
				}
                else
                {
                    this.cannotUseThisSkill = true;
                }
				break;
			}
			monsterID.Set(tempTypeValue);

			minLevel = combineNormalSkill.minLevel;
			normalSkill = combineNormalSkill.normalSkill;
			// An out-of-range skill id is forced to 0 and bit 7 is set in the error code; this
			// changes the shared NormalSkill object itself.
			if (normalSkill.skillId < 0 
				||
				normalSkill.skillId >= ActiveSkill.initActiveSkill.Length)
			{
				normalSkill.skillId = 0;
				RestoreGameplay.protectedData.errorCode |= (1 << 7);
			}
			activeSkill = ActiveSkill.initActiveSkill[normalSkill.skillId]();
		    activeSkill.isCombineSkill = true;
		}
		
		public int minLevel {
			get { return _minLevel.Value; }
			set { _minLevel.Value = value; }
		}
		
		/// <summary>
		/// Each formation slot can satisfy only one required ID, so [7, 7] needs two slots holding
		/// monster 7. Level and cooldown are not checked here.
		/// </summary>
		public bool MayActivateThisSkill()
		{
			if (this.cannotUseThisSkill == true)
            {
                return false;
            }

            int monsterAppearTime = 0;
			bool[] monsterIsFound = new bool[Labyrinth.LevelPlayerMonster.Count];

            //Count the number of monsters used for combination
			for (int li = 0; li < monsterID.Length; li++)
			{
				for (int lj = 0; lj < Labyrinth.LevelPlayerMonster.Count; lj++)
				{
					if (monsterID[li] == Labyrinth.LevelPlayerMonster[lj].mData.mData.monsterId && !monsterIsFound[lj])
					{
						monsterIsFound[lj] = true;
						monsterAppearTime++;
						break;
					}
				}
			}

			return monsterAppearTime >= monsterID.Length;
		}
		
		/// <summary>
		/// The monster that was hit must match a required ID and meet minLevel, but its own
		/// cooldown is not checked. The others must also be off cooldown and allowed to use skills.
		/// Each slot adds (6 − slot)^10 to priority, so slot 0 (60466176) outweighs every later
		/// slot combined, and the total fits in an int.
		/// </summary>
		public bool CanActivateThisSkill(PlayerMonsterInstance playerMonsterInstance, ref int priority)
		{
			bool[] monsterIsFound = new bool[Labyrinth.LevelPlayerMonster.Count];
			int currentMonsterAppearTime = 0;
			int currentID = 0;

			for (int i = 0; i < monsterID.Length; ++i)
			{
                // 判断当前hit的怪物瞬间是不是monsterID中下一个应该hit的怪物
				if (monsterID[i] == playerMonsterInstance.mData.mData.monsterId && playerMonsterInstance.mData.mData.level >= minLevel)
				{
					// The instance must be in LevelPlayerMonster; otherwise IndexOf returns -1 and
					// the array write throws.
					int index = Labyrinth.LevelPlayerMonster.IndexOf(playerMonsterInstance);
					monsterIsFound[index] = true;
					currentID = i;
					priority += (int) Mathf.Pow(6 - index, 10);
					currentMonsterAppearTime++;
					break;
				}
			}

            // 如果没有找到，直接返回
            if (currentMonsterAppearTime == 0)
            {
                return false;
            }

            // 寻找是否其它应该依次出现的怪物也在其它阵型位置上
            for (int i = 0; i < monsterID.Length; ++i)
			{
				if (i == currentID)
				{
					continue;
				}
				
                // 怪物出现当前的阵型中
				for (int j = 0; j < Labyrinth.LevelPlayerMonster.Count; ++j)
				{
					if (monsterID[i] == Labyrinth.LevelPlayerMonster[j].mData.mData.monsterId
					    && Labyrinth.LevelPlayerMonster[j].mData.currentActiveSkillRound <= 0
					    && !monsterIsFound[j]
					    && Labyrinth.LevelPlayerMonster[j].mData.mData.level >= minLevel
					    && Labyrinth.LevelPlayerMonster[j].playerCanUseSkill.isTrue)
					{
						monsterIsFound[j] = true;
						priority += (int)Mathf.Pow(6 - j, 10);
						currentMonsterAppearTime++;
						break;
					}
				}
			}
			
			if (currentMonsterAppearTime >= monsterID.Length)
			{
				// Filled in formation order, not required-ID order, and set only on success; on
				// failure the previous array remains.
				currentSkillPlayers = new PlayerMonsterInstance[currentMonsterAppearTime];
				int index = 0;
				for (int i = 0; i < monsterIsFound.Length; ++i)
				{
					if (monsterIsFound[i])
					{
						currentSkillPlayers[index++] = Labyrinth.LevelPlayerMonster[i];
					}
				}
			}
			return currentMonsterAppearTime >= monsterID.Length;
		}
	}
	public NormalSkill secondNormalSkill;
	public ActiveSkill secondActiveSkill;
	public PlayerMonsterInstance[] currentSkillPlayers;
	/// <summary>
	/// The strict comparison means that on a tie the earlier condition wins. This needs
	/// InitActiveSkill2Lv to have filled normalSkill2Condition first.
	/// </summary>
	public bool HaveSecondNormalSkillAndSetTheSkill()
	{
		int normalSkill2ConditionIndex = -1;
		int priority = -1;
		for (int i = 0; i < normalSkill2Condition.Length; ++i)
		{
			int tempPriority = 0;
			if (normalSkill2Condition[i].CanActivateThisSkill(playerMonsterInstance, ref tempPriority))
			{
				if (tempPriority > priority)
				{
					priority = tempPriority;
					normalSkill2ConditionIndex = i;
				}
			}
		}

		if (normalSkill2ConditionIndex != -1)
		{
			secondNormalSkill = normalSkill2Condition[normalSkill2ConditionIndex].normalSkill;
			secondActiveSkill = normalSkill2Condition[normalSkill2ConditionIndex].activeSkill;
			currentSkillPlayers = normalSkill2Condition[normalSkill2ConditionIndex].currentSkillPlayers;
			return true;
		}
		return false;
	}
	public ManagedActivation skillEffectStrengthen = new ManagedActivation();
	public static NormalSkill2Condition[] normalSkill2Condition;
	/// <summary>
	/// Builds the static list shared by every PlayerMonsterData. It skips entries with no normal
	/// skill and keeps only those whose monsters are all in the current formation, then copies them
	/// into an array of exactly that size.
	/// </summary>
	public static void InitActiveSkill2Lv()
	{
		var tempCNS = System.Linq.Enumerable.ToArray(Game.database.combineNormalSkills.Values);
		var tempNormalSkill2Condition = new NormalSkill2Condition[tempCNS.Length];
		int conditionCount = 0;
		for (int i = 0; i < tempCNS.Length; ++i)
		{
			if(tempCNS[i].normalSkill == null)continue;
			var skill2Condition = new NormalSkill2Condition(tempCNS[i]);
			if(skill2Condition.MayActivateThisSkill())
			{
				tempNormalSkill2Condition[conditionCount++] = skill2Condition;
			}
		}
		normalSkill2Condition = new NormalSkill2Condition[conditionCount];
		Array.Copy(tempNormalSkill2Condition, normalSkill2Condition, conditionCount);
	}
}
