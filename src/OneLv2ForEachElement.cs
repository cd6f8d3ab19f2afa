using System;
using UnityEngine;

public class OneLv2ForEachElement : ActiveSkill
{
	public OneLv2ForEachElement()
	{

	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.skill_changeElement);
		// Rows are indexed by element 1..6 and row 0 is never allocated. lv1Count counts the level-1
		// gems found per element.
		int[][] lv1Gems = new int[7][];
		int[] lv1Count = new int[7];
		for (int i = 1; i < 7; i++)
		{
			lv1Gems[i] = new int[Puzzle.numOfPuzzleGem];
		}
		for (int j = 0; j < Puzzle.numOfPuzzleGem; j++)
		{
			if (Puzzle.protectedInstance.puzzleGems[j].gemLv == 1)
			{
				lv1Gems[Puzzle.protectedInstance.puzzleGems[j].element][lv1Count[Puzzle.protectedInstance.puzzleGems[j].element]++] = j;
			}
		}
		// Holds at most one picked gem per element. pickedCount is how many slots are filled.
		int[] picked = new int[6];
		int pickedCount = 0;
		for (int k = 1; k < 7; k++)
		{
			if (lv1Count[k] > 0)
			{
				int[] candidates = new int[lv1Count[k]];
				// Trimmed to the filled count, so the random pick only sees real gem indices.
				Array.Copy(lv1Gems[k], candidates, candidates.Length);
				picked[pickedCount++] = RandLib.Rand(candidates);
			}
		}
		Puzzle.SkillChangeLV(picked, pickedCount, 4);
	}

	public override bool CheckCanUse()
	{
		for (int i = 0; i < Puzzle.numOfPuzzleGem; i++)
		{
			if (Puzzle.protectedInstance.puzzleGems[i].gemLv == 1)
			{
				return true;
			}
		}
		return false;
	}
}
