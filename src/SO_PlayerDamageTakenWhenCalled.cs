/// <summary>
/// Each activation hurts the player once: by -value when absolute, else by -value of its maximum
/// HP. value is negative, as damage is in the player-damage stages.
/// </summary>
public class SO_PlayerDamageTakenWhenCalled : SkillOutcome
{
	readonly float _value;
	readonly bool _absolute;

	public SO_PlayerDamageTakenWhenCalled(float value, bool absolute)
	{
		_value = value;
		_absolute = absolute;
	}

	protected override void _Activate()
	{
		float damage = _absolute ? _value : _value * PlayerData.mMaxHP;
		int element = _enemyInstance != null ? _enemyInstance.mData.mElement : 0;
		SkillInstance.AlterToPlayerDamageEvent(ref damage, _enemyInstance, element, false);
		Labyrinth.instance.ApplyEffectToPlayer(damage);
	}
}
