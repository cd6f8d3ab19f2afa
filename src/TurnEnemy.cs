/// <summary>
/// For numOfTurn rounds, every enemy turns its attacks on itself.
/// </summary>
public class TurnEnemy : ActiveSkill
{
	public readonly int _numOfTurn;
	public readonly int _id;
	public int _grouping = 208;
	protected bool _allEnemies = true;

	public TurnEnemy(int numOfTurn, int id)
	{
		_numOfTurn = numOfTurn;
		_id = id;
	}

	/// <summary>
	/// The attack of an enemy under the status, which then does not reach the team.
	/// </summary>
	public virtual void TurnedAttack(EnemyInstance enemy)
	{
		AreaDamageSkill.Hit(enemy, enemy.mData.mAttack, enemy.mData.mElement, null, true, false, 16);
	}

	/// <summary>
	/// Refused while enemy-status skills are blocked or an enemy already has this status.
	/// </summary>
	public override bool CheckCanUse()
	{
		return EnemyStatusActiveSkill.blockedEnemyStatusActiveSkill == 0 && Status.CanUseThisEnemyStatus(_grouping);
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		foreach (EnemyInstance enemy in AreaDamageSkill.AliveEnemies())
		{
			enemy.AddStatus(NewStatus(playerMonster));
			if (!_allEnemies)
				break;
		}
	}

	protected virtual EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new TurnEnemyStatus(_numOfTurn, _id, playerMonster);
	}
}
