/// <summary>
/// Raises the attack its skill chooses at each attack. Its settings are read back from the skill
/// table by id.
/// </summary>
public class IncreaseSelfDamageASStatus : PlayerStatus
{
	/// <summary>
	/// Written first by Save, to tell this status apart when saved entries are read back.
	/// </summary>
	protected int saveTag = 62;
	protected IncreaseSelfDamageAS skill;

	public IncreaseSelfDamageASStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// Reads turnLeft, id and the caster's index in the order Save wrote them after the tag; the
	/// rate, members and outcome return through Activate via id.
	/// </summary>
	public IncreaseSelfDamageASStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		// Icon, grouping and combine count are copied from the skill, so they need not be saved.
		skill = MultiActiveSkill.GetSkill<IncreaseSelfDamageAS>(id);
		iconIndex = skill._iconIndex;
		grouping = skill._grouping;
		canCombineNum = skill._canCombineNum;
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
		// The extra outcome is switched on here and off in DeActivate; null means none.
		if (skill._skillOutcome != null)
			skill._skillOutcome.Activate(null, _playerMonsterInstance);
	}

	public override void DeActivate()
	{
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
		if (skill._skillOutcome != null)
			skill._skillOutcome.DeActivate();
	}

	void PerformPlayerAttackFunc()
	{
		// Rate and Members are asked again at every attack, so an override can change them from
		// round to round; a rate of 1 skips the multiply.
		float rate = skill.Rate();
		if (rate != 1f)
			SkillInstance.MultiplyPlayerDamageBeforeAttack(rate, skill.Members(_playerMonsterInstance), _playerMonsterInstance);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		// Four values; the order must match the save-array constructor.
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
