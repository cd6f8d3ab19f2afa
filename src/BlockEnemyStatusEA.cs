/// <summary>
/// No status can be put on the enemy while it lives.
/// </summary>
public class BlockEnemyStatusEA : BossRuleEA
{
	protected override void _Activate()
	{
		base._Activate();
		_enemyInstance.blockStatusCounter++;
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		_enemyInstance.blockStatusCounter--;
	}
}
