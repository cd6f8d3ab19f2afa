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
		// Rows are indexed by element 1..6 and row 0 is never allocated. array2 counts the level-1
		// gems found per element.
		int[][] array = new int[7][];
		int[] array2 = new int[7];
		for (int i = 1; i < 7; i++)
		{
			array[i] = new int[Puzzle.numOfPuzzleGem];
		}
		for (int j = 0; j < Puzzle.numOfPuzzleGem; j++)
		{
			if (Puzzle.protectedInstance.puzzleGems[j].gemLv == 1)
			{
				array[Puzzle.protectedInstance.puzzleGems[j].element][array2[Puzzle.protectedInstance.puzzleGems[j].element]++] = j;
			}
		}
		// Holds at most one picked gem per element. num is how many slots are filled.
		int[] array3 = new int[6];
		int num = 0;
		for (int k = 1; k < 7; k++)
		{
			if (array2[k] > 0)
			{
				int[] array4 = new int[array2[k]];
				// Trimmed to the filled count, so the random pick only sees real gem indices.
				Array.Copy(array[k], array4, array4.Length);
				array3[num++] = RandLib.Rand(array4);
			}
		}
		Puzzle.SkillChangeLV(array3, num, 4);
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
