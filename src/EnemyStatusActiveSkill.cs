/// <summary>
/// Base of the skills that put a status on enemies: each enemy that Targets accepts (only the
/// first with _allEnemies off) gets NewStatus. None of them can be cast while
/// blockedEnemyStatusActiveSkill is above 0, nor while an enemy already holds the grouping beyond
/// what _maxCanCombineNum lets stack.
/// </summary>
public abstract class EnemyStatusActiveSkill : ActiveSkill
{
	/// <summary>
	/// Nesting count; FreeMoveGem_OnOff raises it while on.
	/// </summary>
	public static int blockedEnemyStatusActiveSkill;

	public int _numOfTurn;
	public int _id;
	public int _grouping;
	public int _maxCanCombineNum = -1;
	protected bool _allEnemies = true;

	protected virtual bool Targets(EnemyInstance enemy)
	{
		return true;
	}

	protected abstract EnemyStatus NewStatus(PlayerMonsterInstance playerMonster);

	public override bool CheckCanUse()
	{
		return blockedEnemyStatusActiveSkill == 0 && Status.CanUseThisEnemyStatus(_grouping, _maxCanCombineNum)
			&& AreaDamageSkill.AliveEnemies().Exists(Targets);
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		foreach (EnemyInstance enemy in AreaDamageSkill.AliveEnemies())
		{
			if (!Targets(enemy))
				continue;
			enemy.AddStatus(NewStatus(playerMonster));
			if (!_allEnemies)
				break;
		}
	}
}
