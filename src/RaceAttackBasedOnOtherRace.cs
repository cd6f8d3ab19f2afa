/// <summary>
/// Multiplies the attack of one race's team monsters by basePercent plus perOtherRace for each
/// team monster of otherRace, capped at maxPercent. Example: 2 + 0.5 per monster, cap 3.5.
/// </summary>
public class RaceAttackBasedOnOtherRace : IncreaseAttack
{
	readonly int _race;
	readonly int _otherRace;
	readonly float _perOtherRace;
	readonly float _maxPercent;

	public RaceAttackBasedOnOtherRace(int race, int otherRace, float perOtherRace, float maxPercent, float basePercent) : base(basePercent)
	{
		_race = race;
		_otherRace = otherRace;
		_perOtherRace = perOtherRace;
		_maxPercent = maxPercent;
	}

	protected override void PerformPlayerAttackFunc()
	{
		float rate = _percent + _perOtherRace * SkillInstance.GetPlayerMonstersByRace(new int[] { _otherRace }).Length;
		SkillInstance.MultiplyPlayerRaceDamageBeforeAttack(UnityEngine.Mathf.Min(rate, _maxPercent), _caster, _race);
	}
}
