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
		SkillInstance.getAlterPlayerHPEvent += GetAlterPlayerHPFunc;
		SkillInstance.afterEnemyAttackEvent += AfterEnemyAttackFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		SkillInstance.getAlterPlayerHPEvent -= GetAlterPlayerHPFunc;
		SkillInstance.afterEnemyAttackEvent -= AfterEnemyAttackFunc;
	}

	void GetAlterPlayerHPFunc(float magnitude)
	{
		if (magnitude < 0 && !Puzzle.duringPuzzleRound)
			_damageTaken -= magnitude;
	}

	void AfterEnemyAttackFunc()
	{
		// Healing only while the team is alive; the damage is counted once either way.
		if (_damageTaken > 0 && PlayerData.mCurrentHP > 0)
		{
			Labyrinth.instance.HealPlayer((int)(_damageTaken * _damageRatio), false);
			_caster.UsePassiveSkill();
		}
		_damageTaken = 0;
	}
}
