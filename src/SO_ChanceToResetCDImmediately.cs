using System.Collections;
using UnityEngine;

/// <summary>
/// With the given chance, the caster's skill is ready again as soon as its cast has ended.
/// </summary>
public class SO_ChanceToResetCDImmediately : SkillOutcome
{
	readonly float _chance;
	bool success;

	public SO_ChanceToResetCDImmediately(float chance)
	{
		_chance = chance;
	}

	protected override void _Activate()
	{
		success = RandLib.Range(0f, 1f, 5) < _chance;
	}

	protected override void _DeActivate()
	{
		if (success)
			CoroutineControl.instance.StartCoroutine(ResetCD(_caster));
	}

	/// <summary>
	/// Waits a frame, so the cooldown the cast has just set is the one cleared.
	/// </summary>
	static IEnumerator ResetCD(PlayerMonsterInstance caster)
	{
		yield return new WaitForSeconds(0);
		caster.mData.currentActiveSkillRound = 0;
		caster.MakeCDZeroWithEffect();
	}
}
