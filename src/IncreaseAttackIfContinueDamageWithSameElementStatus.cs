/// <summary>
/// The streak length is saved with the status. Element 0 raises the whole team.
/// </summary>
public class IncreaseAttackIfContinueDamageWithSameElementStatus : PlayerStatus
{
	/// <summary>
	/// Save writes this tag first; subclass constructor bodies run after this initializer, so a
	/// value they assign replaces 6.
	/// </summary>
	protected int saveTag = 6;
	IncreaseAttackIfContinueDamageWithSameElement skill;
	int streak;

	public IncreaseAttackIfContinueDamageWithSameElementStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// Reads what Save wrote after the tag, in the same order: turnLeft, id, the caster's
	/// LevelPlayerMonster index, then streak.
	/// </summary>
	public IncreaseAttackIfContinueDamageWithSameElementStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
		streak = saveArray[saveArrayCounter++];
	}

	public override void Activate()
	{
		// The skill is found again by id, so its element and Continued test need not be saved.
		skill = MultiActiveSkill.GetSkill<IncreaseAttackIfContinueDamageWithSameElement>(id);
		iconIndex = IconIndex.ICON027;
		grouping = skill._grouping;
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
	}

	void PerformPlayerAttackFunc()
	{
		if (!skill.Continued())
		{
			// One round without the condition ends the status, and that attack gets no boost.
			forceEndStatus = true;
			return;
		}
		// The streak is read before it is incremented: the first qualifying attack gives 1
		// (skipped below), the second 1.5, the third 2.
		float rate = 1f + 0.5f * streak++;
		if (rate == 1f)
			return;
		// Element 0 boosts the whole team.
		if (skill._element == 0)
			SkillInstance.MultiplyPlayerDamageBeforeAttack(rate, _playerMonsterInstance);
		else
			SkillInstance.MultiplyPlayerElementDamageBeforeAttack(rate, _playerMonsterInstance, skill._element);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		// The order must match the save-array constructor.
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
		saveArray[saveArrayCounter++] = streak;
	}
}
