/// <summary>
/// For numOfTurn rounds, every enemy loses the given share of its defence (1 takes it all).
/// </summary>
public class ReduceEnemyDefenceActiveSkill : ActiveSkill
{
	public readonly int _numOfTurn;
	public readonly float _reduce;
	public readonly int _id;
	public int _grouping = 201;

	public ReduceEnemyDefenceActiveSkill(int numOfTurn, float reduce, int id)
	{
		_numOfTurn = numOfTurn;
		_reduce = reduce;
		_id = id;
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
			enemy.AddStatus(NewStatus(playerMonster));
	}

	protected virtual EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new ReduceEnemyDefenceStatus(_numOfTurn, _id, playerMonster);
	}
}
