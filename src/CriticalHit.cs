/// <summary>
/// On each attack every attacking monster has chance to deal percent times its damage. With
/// sameForWholeTeam one roll decides for the whole team.
/// </summary>
public class CriticalHit : IncreaseAttack
{
	readonly float _chance;
	readonly bool _sameForWholeTeam;

	public CriticalHit(float chance, float percent, bool sameForWholeTeam = false) : base(percent)
	{
		_chance = chance;
		_sameForWholeTeam = sameForWholeTeam;
	}

	/// <summary>
	/// Whether a critical hit may happen this attack at all.
	/// </summary>
	protected virtual bool CanCritical()
	{
		return true;
	}

	protected override void PerformPlayerAttackFunc()
	{
		if (!CanCritical())
			return;
		// The battle's own random sequence keeps a restored battle rolling the same numbers.
		bool teamRoll = RandLib.Range(0f, 1f, 4) < _chance;
		MultiplyEach(p => (_sameForWholeTeam ? teamRoll : RandLib.Range(0f, 1f, 4) < _chance) ? _percent : 1f);
	}
}
