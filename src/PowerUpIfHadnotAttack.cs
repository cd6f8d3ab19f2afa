/// <summary>
/// After a round in which the team did not attack, its next attack is multiplied. Leader and
/// helper with the same group run it once.
/// </summary>
public class PowerUpIfHadnotAttack : IncreaseAttack
{
	bool _attackedLastRound = true;
	bool _attackedThisRound;

	public PowerUpIfHadnotAttack(float percent, GroupId groupID) : base(percent)
	{
		groupId = groupID;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		base.Activate(caster);
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		base.DeActivate(caster);
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
	}

	protected override void PerformPlayerAttackFunc()
	{
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
				_attackedThisRound = true;
		}
		if (!_attackedLastRound)
			base.PerformPlayerAttackFunc();
	}

	void EndWholeRoundFunc()
	{
		_attackedLastRound = _attackedThisRound;
		_attackedThisRound = false;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = _attackedLastRound ? 1 : 0;
	}

	public override void Load(int[] saveArray, ref int saveArrayCounter)
	{
		_attackedLastRound = saveArray[saveArrayCounter++] == 1;
	}
}
