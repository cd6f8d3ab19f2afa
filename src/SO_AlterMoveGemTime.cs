/*
 * Adds extra seconds to the puzzle move timer by registering one static time-change callback with
 * Puzzle. Active instances and their non-repeat indexes are tracked in static lists, so that
 * outcomes sharing an index do not register the callback again. The lists are created on the first
 * activation and cleared on leaving gameplay.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SO_AlterMoveGemTime : SkillOutcome {
	
	public enum NonRepeatIndex
	{
		CanRepeat = -1,
		FreezeEnemyAndChangeElement = 1,
	}
	
	static List<SO_AlterMoveGemTime> activatedList;
	static List<int> activatedThisRound;
	
	static float _time;
	
	public int _nonRepeatIndex;
	
	public SO_AlterMoveGemTime(float time, NonRepeatIndex nonRepeatIndex = NonRepeatIndex.CanRepeat)	{
		_time = time;
		
		_nonRepeatIndex = (int)nonRepeatIndex;
	}
	
	override protected void _Activate() {
	
		if (activatedList == null)
		{
			SkillInstance.exitGameplayEvent+=ReInit;
			activatedList = new List<SO_AlterMoveGemTime>();
			activatedThisRound = new List<int>();
		}
		
		activatedList.Add(this);
		
		// The callback is registered only if some active instance's index is not yet recorded this
		// round. The list starts empty, so the first activation always registers it.
		for (int i=0; i<activatedList.Count; i++)
		{
			if (!activatedThisRound.Contains(activatedList[i]._nonRepeatIndex))
			{
				Puzzle.AddChangePuzzleTimeFunc(ChangeTimeFunc, 3);
				break;
			}
		}
		
		activatedThisRound.Add(_nonRepeatIndex);
	}

	override protected void _DeActivate() {
		
		activatedThisRound.Remove(_nonRepeatIndex);
		
		// The callback is removed only once no remaining entry holds this index.
		if (!activatedThisRound.Contains(_nonRepeatIndex))
		{
			Puzzle.RemoveChangePuzzleTimeFunc(ChangeTimeFunc);
		}
		
		activatedList.Remove(this);
	}
	
	static void ChangeTimeFunc()
	{
		Puzzle.protectedData.timeBarCountDownTime += _time;
	}
	
	void ReInit()	{
		activatedList = null;
		activatedThisRound = null;
		
	}
}
