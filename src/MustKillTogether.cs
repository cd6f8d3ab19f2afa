/// <summary>
/// The enemies must fall in the same round: killed while another enemy of the zone still lives,
/// this one only seems to die and comes back at full HP before the round ends. If none is left
/// alive by then, it dies for real. It works on cannotDie and TmpDie, so it keeps its own
/// subscriptions instead of ending with the first, seeming death.
/// </summary>
public class MustKillTogether : EnemyAttribute
{
	protected EnemyInstance _enemyInstance;

	public override void Activate(EnemyInstance enemyInstance)
	{
		_enemyInstance = enemyInstance;
		_enemyInstance.cannotDie = true;
		SkillInstance.beforeEndWholeRoundEvent += BeforeEndWholeRoundFunc;
		SkillInstance.exitGameplayEvent += ForceDeActivate;
	}

	public override void DeActivate(ref bool skipEnd)
	{
		ForceDeActivate();
	}

	public override void ForceDeActivate()
	{
		isDeActivated = true;
		_enemyInstance.cannotDie = false;
		SkillInstance.beforeEndWholeRoundEvent -= BeforeEndWholeRoundFunc;
		SkillInstance.exitGameplayEvent -= ForceDeActivate;
	}

	protected virtual bool MustFallWith(EnemyInstance other)
	{
		return true;
	}

	void BeforeEndWholeRoundFunc()
	{
		if (!_enemyInstance.hided)
			return;
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			EnemyInstance other = Labyrinth.BattleZoneEnemy[i];
			if (other != _enemyInstance && MustFallWith(other) && !other.isDead && !other.hided && other.mData.mCurrentHP > 0)
			{
				// RebirthFromTmpDie(true) releases this hold once the enemy has reappeared.
				Labyrinth.blockEndWholeRoundCounter++;
				_enemyInstance.RebirthFromTmpDie(true);
				return;
			}
		}
		ForceDeActivate();
		_enemyInstance.isDead = false;
		_enemyInstance.Die();
	}
}
