/// <summary>
/// Multiplies the attack of the team monsters that share the caster's element by a factor that
/// follows the team's HP: minPercent at 0 HP up to maxPercent at full HP. Example: 3 and 1.5 give
/// 2.25 at half HP.
/// </summary>
public class IncreaseDamageBasedOnHPAndElement : IncreaseAttack
{
	readonly float _minPercent;

	public IncreaseDamageBasedOnHPAndElement(float maxPercent, float minPercent) : base(maxPercent)
	{
		_minPercent = minPercent;
	}

	protected override void PerformPlayerAttackFunc()
	{
		float rate = MathLib.GetValue(0f, 1f, _minPercent, _percent, PlayerData.mCurrentHP / PlayerData.mMaxHP);
		SkillInstance.MultiplyPlayerElementDamageBeforeAttack(rate, _caster, _caster.mData.mElement);
	}
}
