/// <summary>
/// Puts every enemy's attack countdown back by addCD rounds (to at most maxCD), marked with a
/// status for as long as the delay runs.
/// </summary>
public class AddEnemyCD : ActiveSkill
{
	public readonly int _maxCD;
	public readonly int _id;
	public readonly int _addCD;
	public int _grouping = 222;

	public AddEnemyCD(int maxCD, int id, int addCD)
	{
		_maxCD = maxCD;
		_id = id;
		_addCD = addCD;
	}

	protected virtual bool Targets(EnemyInstance enemy)
	{
		return true;
	}

	/// <summary>
	/// Refused while enemy-status skills are blocked or an enemy is still delayed.
	/// </summary>
	public override bool CheckCanUse()
	{
		return EnemyStatusActiveSkill.blockedEnemyStatusActiveSkill == 0 && Status.CanUseThisEnemyStatus(_grouping)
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
		return new AddEnemyCDStatus(_addCD, _id, playerMonster);
	}
}
