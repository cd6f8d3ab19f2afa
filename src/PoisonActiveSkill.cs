/// <summary>
/// For numOfTurn rounds, every enemy loses the caster's attack times rate at each round's end,
/// without element or defence.
/// </summary>
public class PoisonActiveSkill : ActiveSkill
{
	public readonly int _numOfTurn;
	public readonly float _rate;
	public readonly int _id;
	public int _grouping = 203;
	public int _maxCanCombineNum = -1;

	public PoisonActiveSkill(int numOfTurn, float rate, int id)
	{
		_numOfTurn = numOfTurn;
		_rate = rate;
		_id = id;
		isAttackSkill = true;
	}

	public virtual float Damage(PlayerMonsterInstance caster)
	{
		return caster.mData.mAttack * _rate;
	}

	protected virtual bool Targets(EnemyInstance enemy)
	{
		return true;
	}

	/// <summary>
	/// Refused while enemy-status skills are blocked or no enemy can take the status.
	/// </summary>
	public override bool CheckCanUse()
	{
		return EnemyStatusActiveSkill.blockedEnemyStatusActiveSkill == 0 && Status.CanUseThisEnemyStatus(_grouping, _maxCanCombineNum)
			&& AreaDamageSkill.AliveEnemies().Exists(Targets);
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		foreach (EnemyInstance enemy in AreaDamageSkill.AliveEnemies())
			if (Targets(enemy))
				enemy.AddStatus(NewStatus(playerMonster));
	}

	protected virtual EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new PoisonStatus(_numOfTurn, _id, playerMonster);
	}
}
