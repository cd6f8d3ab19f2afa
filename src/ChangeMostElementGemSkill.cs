/// <summary>
/// Turns the gems of the most common other element on the board into the element.
/// </summary>
public class ChangeMostElementGemSkill : ChangePuzzleElementActiveSkill
{
	static readonly int[] otherElements = { 1, 2, 3, 4, 5, 6 };

	public ChangeMostElementGemSkill(int toElement) : base(ArrayLib.RemoveAll(otherElements, toElement), toElement, false)
	{
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		int[] others = _fromElement;
		int[] count = new int[Element.NUM_ELEMENT];
		foreach (int i in Candidates())
			count[Puzzle.protectedInstance.puzzleGems[i].element]++;
		int most = others[0];
		for (int i = 1; i < others.Length; i++)
			if (count[others[i]] > count[most])
				most = others[i];
		_fromElement = new int[] { most };
		base.Activate(playerMonster);
		_fromElement = others;
	}
}
