/*
 * Builds a replacement drop table for one column, where one element gets a given share out of 100
 * and the other five split the rest evenly. The table is swapped in and out through Puzzle's
 * change-drop-chance callbacks.
 */
using UnityEngine;

public class SO_ChangePuzzleDropChanceToAbsolute : SkillOutcome {
	
	int _chance;
	int _element;
	int _col;

	public SO_ChangePuzzleDropChanceToAbsolute(int element, int chance_withMaxAt100, int col)	{
		_element = element;
		_chance = chance_withMaxAt100;
		_col = col;
	}
	
	int[] newElementChance;
	int[] oriElementChance;
	ChangeDropChanceObject changeDropChanceObject;
	
	override protected void _Activate() {
		
		// Reduces chance to rest to lowest terms, then scales until the rest splits into five
		// whole parts. Example: chance 40 gives gcd 20 and a 2:3 ratio; a multiplier of 5 then
		// gives a 25-slot table with 10 slots for the element and 3 for each other element.
		int gcd = MathLib.GCD(_chance, 100-_chance);
		
		int myPercentage = _chance / gcd;
		int otherPercentage = (100-_chance) / gcd;
		
		int newSumOfPercentage = 100 / gcd;
		
		int multiplyer = 1;
		
		int[] otherElement = new int[]{1,2,3,4,5,6};
		otherElement = ArrayLib.RemoveAll(otherElement, _element);
		
		while (otherPercentage * multiplyer %5 != 0)
		{
			multiplyer++;
		}
		
		newSumOfPercentage *= multiplyer;
		myPercentage *= multiplyer;
		otherPercentage *= multiplyer;
		
		newElementChance = new int[newSumOfPercentage];

		int otherPercentageEach = otherPercentage/5;
		int addCounter = 0;
		
		for (int i=0; i<myPercentage; i++)
		{
			newElementChance[addCounter++] = _element;
		}
		
		for (int i=0; i<otherElement.Length; i++)
		{
			for (int j=0; j<otherPercentageEach; j++)
			{
				newElementChance[addCounter++] = otherElement[i];
			}
		}
	
		changeDropChanceObject = Puzzle.ActivateChangeDropChanceSkill(ActivateDelegate, DeactivateDelegate, 200-_chance);
	}
	
	override protected void _DeActivate() {
		
		Puzzle.DeActivateChangeDropChanceSkill(changeDropChanceObject);
	}
	
	void ActivateDelegate(ref int[] dropChance, int col)	{
		oriElementChance = (int[])dropChance.Clone();
		
		if (_col != col)
			return;
		
		// Tables with fewer than six entries are left unchanged.
		if (dropChance.Length < 6)
			return;
		
		dropChance = (int[])newElementChance.Clone();
	}
	
	void DeactivateDelegate(ref int[] dropChance, int col)	{
		
		if (_col != col)
			return;
		
		// Restores the copy saved by the latest ActivateDelegate call.
		dropChance = (int[])oriElementChance.Clone();
	}
}
