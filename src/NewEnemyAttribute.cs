/// <summary>
/// Base for attributes that act through _Activate and _DeActivate. The attribute switches itself
/// off once, when its enemy dies, the battle ends, or the game deactivates it.
/// </summary>
public abstract class NewEnemyAttribute : EnemyAttribute
{
	public EnemyInstance _enemyInstance;

	protected abstract void _Activate();
	protected abstract void _DeActivate();

	public override void Activate(EnemyInstance enemyInstance)
	{
		_enemyInstance = enemyInstance;
		isDeActivated = false;
		enemyInstance.dieEvent += DieFunc;
		SkillInstance.exitGameplayEvent += ForceDeActivate;
		_Activate();
	}

	public override void DeActivate(ref bool skipEnd)
	{
		ForceDeActivate();
	}

	public override void ForceDeActivate()
	{
		if (isDeActivated || _enemyInstance == null)
			return;
		isDeActivated = true;
		_enemyInstance.dieEvent -= DieFunc;
		SkillInstance.exitGameplayEvent -= ForceDeActivate;
		_DeActivate();
	}

	void DieFunc(EnemyInstance enemyInstance)
	{
		ForceDeActivate();
	}
}
