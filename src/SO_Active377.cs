/*
 * On each player attack while active, a caster whose element's haveActualErasedEachRound entry is
 * false has its aim power zeroed, and the attack is flagged delayed.
 */
using UnityEngine;


public class SO_Active377 : SkillOutcome
{
	public SO_Active377 ()
	{

	}

	protected override void _Activate()
	{
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
	}
	
	protected override void _DeActivate()
	{
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
	}

	private void PerformPlayerAttackFunc()
	{
		if (!Puzzle.haveActualErasedEachRound[_caster.mData.mElement])
		{
			_caster.mData.mAimPower = 0;
			Labyrinth.delayPlayerAttack = true;
		}
	}
}
