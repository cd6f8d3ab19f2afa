/*
 * Base class for conditions that are re-checked on every eaten combo. It sets
 * haveConditionUpdatedEvent before activation and forwards the skill's eat-combo event to the
 * registered update delegates.
 */
using UnityEngine;

public abstract class SkillConditionDuringComboRound : SkillCondition
{
	private event VoidDelegate eatcomboEvent;

	private int conditionAddedCounter;

	protected sealed override void _PreActivate()
	{
		haveConditionUpdatedEvent = true;
	}

	protected sealed override void _PreDeActivate()
	{
		eatcomboEvent = null;
		SkillInstance.eatComboEvent -= EatComboFunc;
		conditionAddedCounter = 0;
	}

	protected override void AddToConditionUpdateEvent(VoidDelegate del)
	{
		// A reference count keeps a single subscription to the skill event: it is made on the
		// first add and dropped when the count returns to zero.
		if (conditionAddedCounter == 0)
		{
			SkillInstance.eatComboEvent += EatComboFunc;
		}
		conditionAddedCounter++;
		eatcomboEvent += del;
	}

	protected override void RemoveToConditionUpdateEvent(VoidDelegate del)
	{
		conditionAddedCounter--;
		eatcomboEvent -= del;
		if (conditionAddedCounter == 0)
		{
			SkillInstance.eatComboEvent -= EatComboFunc;
		}
	}

	private void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		eatcomboEvent();
	}
}
