using System.Collections.Generic;

/// <summary>
/// After the enemies' attack, each enemy that hurt the team takes back multiple times the damage
/// it dealt, as an attack of the given element.
/// </summary>
public class RetributeOne : PassiveSkill2
{
	protected readonly int _element;
	readonly float _multiple;
	protected PlayerMonsterInstance _caster;
	readonly List<EnemyInstance> _attackers = new List<EnemyInstance>();
	readonly List<float> _damages = new List<float>();

	public RetributeOne(int element, float multiple)
	{
		_element = element;
		_multiple = multiple;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		_caster = caster;
		SkillInstance.alterToPlayerDamage3Event += AlterToPlayerDamage3Func;
		SkillInstance.afterEnemyAttackEvent += AfterEnemyAttackFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		SkillInstance.alterToPlayerDamage3Event -= AlterToPlayerDamage3Func;
		SkillInstance.afterEnemyAttackEvent -= AfterEnemyAttackFunc;
		_attackers.Clear();
		_damages.Clear();
	}

	void AlterToPlayerDamage3Func(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int damageType, bool ignorePercent, bool ignoreConstant, bool isTesting)
	{
		// Damage to the player is negative here.
		if (isTesting || enemyInstance == null || damage >= 0)
			return;
		_attackers.Add(enemyInstance);
		_damages.Add(-damage * _multiple);
	}

	void AfterEnemyAttackFunc()
	{
		for (int i = 0; i < _attackers.Count; i++)
		{
			if (_attackers[i].mData.mCurrentHP > 0)
			{
				Retribute(_attackers[i], _damages[i]);
				_caster.UsePassiveSkill();
			}
		}
		_attackers.Clear();
		_damages.Clear();
	}

	protected virtual void Retribute(EnemyInstance attacker, float damage)
	{
		attacker.Hurt(damage, _element, _caster);
	}
}
