using System.Collections.Generic;

/// <summary>
/// Gives every changeable gem a new random element, the element weighing chance where each other
/// weighs 100. With chance 150 a gem becomes the element 150 times in 650.
/// </summary>
public class RandomElementWithAddedChance : ChangePuzzleElementActiveSkill
{
	readonly int _chance;

	public RandomElementWithAddedChance(int chance, int element) : base(new int[0], element, false)
	{
		_chance = chance;
	}

	protected override bool IsChanged(PuzzleGem gem)
	{
		return true;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		List<int>[] byElement = new List<int>[Element.NUM_ELEMENT];
		foreach (int i in Candidates())
		{
			int roll = RandLib.Range(0, 500 + _chance, 4);
			int element = roll < _chance ? _toElement : 1 + (roll - _chance) / 100;
			if (element >= _toElement && roll >= _chance)
				element++;
			if (byElement[element] == null)
				byElement[element] = new List<int>();
			byElement[element].Add(i);
		}
		for (int e = 1; e < Element.NUM_ELEMENT; e++)
			if (byElement[e] != null)
				ChangeGems(byElement[e].ToArray(), e, false);
	}
}
