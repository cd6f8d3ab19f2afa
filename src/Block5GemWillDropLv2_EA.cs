/// <summary>
/// Erasing five gems or more in one group no longer queues a level-two gem of that element.
/// </summary>
public class Block5GemWillDropLv2_EA : BossRuleEA
{
	protected override void Eat(int numEaten, int element, PuzzleGem[] eatenGem)
	{
		if (numEaten >= 5 && Puzzle.protectedData.mustDropNumOfLv2[element] > 0)
			Puzzle.protectedData.mustDropNumOfLv2[element] -= 1;
	}
}
