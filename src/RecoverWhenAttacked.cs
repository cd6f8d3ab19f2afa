/// <summary>
/// After the enemies' attack the team heals damageRatio of the damage it took in that attack.
/// </summary>
public class RecoverWhenAttacked : PassiveSkill2
{
	readonly float _damageRatio;
	float _damageTaken;
	PlayerMonsterInstance _caster;

	public RecoverWhenAttacked(float damageRatio)
	{
		_damageRatio = damageRatio;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		_caster = caster;
		SkillInstance.startProcessEnemyRoundEvent += StartProcessEnemyRoundFunc;
		SkillInstance.getAlterPlayerHPEvent += GetAlterPlayerHPFunc;
		SkillInstance.afterEnemyAttackEvent += AfterEnemyAttackFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		SkillInstance.startProcessEnemyRoundEvent -= StartProcessEnemyRoundFunc;
		SkillInstance.getAlterPlayerHPEvent -= GetAlterPlayerHPFunc;
		SkillInstance.afterEnemyAttackEvent -= AfterEnemyAttackFunc;
	}

	void StartProcessEnemyRoundFunc()
	{
		_damageTaken = 0;
	}

	void GetAlterPlayerHPFunc(float magnitude)
	{
		if (magnitude < 0)
			_damageTaken -= magnitude;
	}

	void AfterEnemyAttackFunc()
	{
		// Healing only while the team is alive.
		if (_damageTaken > 0 && PlayerData.mCurrentHP > 0)
		{
			Labyrinth.instance.HealPlayer((int)(_damageTaken * _damageRatio), false);
			_caster.UsePassiveSkill();
		}
	}
}
