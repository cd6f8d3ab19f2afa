/// <summary>
/// Skill condition that adds up the damage reported through the hurt-damage event and becomes valid
/// once the total reaches the minimum. The total resets on activation and at each whole-round end.
/// Damage counts only when an attacker is present. Under BASE_ON_ELEMENT, damage is added once for
/// each matching entry in the arg array, so a duplicated element counts twice. Other types defer to
/// SkillInstance.IsPlayerMonsterOfThisType.
/// </summary>
public class SC_AchieveTotalDamageEachTurn : SkillCondition
{
	private readonly float _minRequiredDamage;

	private float _accumulatedDamageThisRound;

	private readonly int[] _arg;

	private readonly PlayerMonsterGetType _type;

	public SC_AchieveTotalDamageEachTurn(float minRequiredDamage, PlayerMonsterGetType type, int[] arg = null)
	{
		_arg = arg;
		_minRequiredDamage = minRequiredDamage;
		_type = type;
	}

	protected override void _Activate()
	{
		SkillInstance.getHurtDamageEvent += GetHurtDamageFunc;
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		_accumulatedDamageThisRound = 0f;
	}

	protected override void _DeActivate()
	{
		SkillInstance.getHurtDamageEvent -= GetHurtDamageFunc;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
	}

	public override bool IsValid()
	{
		return _accumulatedDamageThisRound >= _minRequiredDamage;
	}

	public void GetHurtDamageFunc(PlayerMonsterInstance attacker, EnemyInstance enemyInstance, float damage, int element, int attackType)
	{
		if (attacker != null)
		{
			if (_type == PlayerMonsterGetType.BASE_ON_ELEMENT)
			{
				for (int i = 0; i < _arg.Length; i++)
				{
					if (element == _arg[i])
					{
						_accumulatedDamageThisRound += damage;
					}
				}
			}
			else if (SkillInstance.IsPlayerMonsterOfThisType(attacker, _type, _arg))
			{
				_accumulatedDamageThisRound += damage;
			}
		}
	}

	private void EndWholeRoundFunc()
	{
		_accumulatedDamageThisRound = 0f;
	}
}
