/*
 * Active skill that converts up to a set number of puzzle gems to one element, choosing them by
 * priority. Each gem's current element is mapped through the priority table to a bucket, the
 * buckets are drained from 1 upward, each shuffled first, until the limit is reached, and the
 * chosen indexes go to Puzzle.SkillChangeElement. An optional skill outcome runs from activation
 * until this skill's own end-use event.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangePuzzleGem2AS : ChangeGemElementActiveSkillParent
{
	int[] _priorityRemoveThisElement;
	int _changeToThisElement;
	int round;
	int _maxNumChangeGem;

	int[][] PriorityPool;
	int[] eachPoolCounter;
	int[] finalPool;
	int finalPoolCounter;

	SkillOutcome _skillOutcome;

	public ChangePuzzleGem2AS (int[] priorityRemoveThisElement, int changeToThisElement, int maxNumChangeGem,
	                           SkillOutcome skillOutCome = null)
	{
		_priorityRemoveThisElement = priorityRemoveThisElement;
		_changeToThisElement = changeToThisElement;
		_maxNumChangeGem = maxNumChangeGem;
		this._skillOutcome = skillOutCome;
	}

	/// <summary>
	/// Usable while at least one gem on the board is not already the target element.
	/// </summary>
	public override bool CheckCanUse ()
	{
		for(int i = 0; i < LabyrinthConstants.NUM_PUZZLE; i++)
		{
			if(Puzzle.protectedInstance.puzzleGems[i].element != _changeToThisElement)
			{
				return true;
			}
		}

		return false;
	}

	void EndUseSkillFunc(ActiveSkill activeSkill, PlayerMonsterInstance caster)
	{
		// Calls for other skills are ignored, and unsubscribing here means the outcome is
		// deactivated once per use.
		if(activeSkill != this)
		{
			return;
		}
		
		SkillInstance.endUseSkillEvent -= EndUseSkillFunc;
		_skillOutcome.DeActivate();
	}


	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		if(_skillOutcome != null)
		{
			_skillOutcome.Activate(null, playerMonster, false);
			SkillInstance.endUseSkillEvent += EndUseSkillFunc;
		}

		PriorityPool = new int[][]{new int[LabyrinthConstants.NUM_PUZZLE],
			new int[LabyrinthConstants.NUM_PUZZLE],
			new int[LabyrinthConstants.NUM_PUZZLE],
			new int[LabyrinthConstants.NUM_PUZZLE],
			new int[LabyrinthConstants.NUM_PUZZLE],
			new int[LabyrinthConstants.NUM_PUZZLE],
			new int[LabyrinthConstants.NUM_PUZZLE]};
		eachPoolCounter = new int[Element.NUM_ELEMENT];

		finalPool = new int[LabyrinthConstants.NUM_PUZZLE];
		finalPoolCounter = 0;

		round = _maxNumChangeGem;

		// Priority values index both PriorityPool, which has seven buckets, and eachPoolCounter,
		// so every entry in the table must stay below both sizes; each bucket holds gem indexes in
		// board order.
		for(int i = 0; i < LabyrinthConstants.NUM_PUZZLE; i++)
		{
			PriorityPool[_priorityRemoveThisElement[Puzzle.protectedInstance.puzzleGems[i].element]][eachPoolCounter[_priorityRemoveThisElement[Puzzle.protectedInstance.puzzleGems[i].element]]]= i;
			eachPoolCounter[_priorityRemoveThisElement[Puzzle.protectedInstance.puzzleGems[i].element]] ++;
		}

		AudioController.sfx.Play(Sound1.instance.skill_changeElement);

		List<int> _priorityRemoveThisElement2 = new List<int>(_priorityRemoveThisElement);
		_priorityRemoveThisElement2.Sort();

		// Only the sorted list's length is used, so buckets 1 to table length minus one are
		// visited in order, and elements mapped to bucket 0 are never changed. With a limit of 5,
		// bucket 1 holding 3 gems and bucket 2 holding 4, all 3 from bucket 1 and the first 2 of
		// bucket 2 after its shuffle are picked.
		for(int i = 1; i < _priorityRemoveThisElement2.Count; i++)
		{
			if(round > 0)
			{
				int[] shuffled = RandLib.Shuffle(PriorityPool[i], eachPoolCounter[i], eachPoolCounter[i], 4);
				for(int j =0 ; j < shuffled.Length; j++)
				{
					PriorityPool[i][j] = shuffled[j];
				}
			}

			for(int j = 0; j < eachPoolCounter[i]; j++)
			{
				if(round > 0)
				{
					finalPool[finalPoolCounter] = PriorityPool[i][j];
					finalPoolCounter++;
					round--;
				}
				else
				{
					break;
				}
			}

		}

		// round now holds the count actually picked, which is below the limit when the buckets run
		// out first.
		round = finalPoolCounter;
		finalPool = ArraySetLib.Intersection(GetPuzzleGemIndex(), ArrayLib.RemoveRange(finalPool, round));
		Puzzle.SkillChangeElement(finalPool, _changeToThisElement, false, finalPool.Length);
	}
}
