/// <summary>
/// Has two modes. With includeHasEnemyAllDead, it hooks each battle-zone enemy's die event. A death
/// that leaves Labyrinth reporting every enemy dead latches a flag until the whole-round end clears
/// it. When new enemies appear, each handler is removed before being re-added, so an enemy already
/// hooked never gets a duplicate. Without that mode, IsValid asks Labyrinth.IsAllEnemyDead directly
/// and subscribes to nothing. isReverse negates the result in both modes.
/// </summary>
public class SC_IsAllEnemyDead : SkillCondition
{
	public readonly bool _isReverse;

	public readonly bool _includeHasEnemyAllDead;

	private bool hasAllDeadThisRonud;

	public SC_IsAllEnemyDead(bool includeHasEnemyAllDead, bool isReverse = false)
	{
		_isReverse = isReverse;
		_includeHasEnemyAllDead = includeHasEnemyAllDead;
	}

	protected override void _Activate()
	{
		if (_includeHasEnemyAllDead)
		{
			for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
			{
				Labyrinth.BattleZoneEnemy[i].dieEvent += DieFunc;
			}
			SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
			SkillInstance.activateSkillAfterEnemyAppearEvent += ActivateSkillAfterEnemyAppearFunc;
		}
	}

	private void ActivateSkillAfterEnemyAppearFunc()
	{
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			Labyrinth.BattleZoneEnemy[i].dieEvent -= DieFunc;
			Labyrinth.BattleZoneEnemy[i].dieEvent += DieFunc;
		}
	}

	protected override void _DeActivate()
	{
		if (_includeHasEnemyAllDead)
		{
			for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
			{
				Labyrinth.BattleZoneEnemy[i].dieEvent -= DieFunc;
			}
			SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
			SkillInstance.activateSkillAfterEnemyAppearEvent -= ActivateSkillAfterEnemyAppearFunc;
		}
	}

	private void DieFunc(EnemyInstance enemyInstance)
	{
		if (Labyrinth.IsAllEnemyDead())
		{
			hasAllDeadThisRonud = true;
		}
	}

	private void EndWholeRoundFunc()
	{
		hasAllDeadThisRonud = false;
	}

	public override bool IsValid()
	{
		if (_includeHasEnemyAllDead)
		{
			if (_isReverse)
			{
				return !hasAllDeadThisRonud;
			}
			return hasAllDeadThisRonud;
		}
		if (_isReverse)
		{
			return !Labyrinth.IsAllEnemyDead();
		}
		return Labyrinth.IsAllEnemyDead();
	}
}
