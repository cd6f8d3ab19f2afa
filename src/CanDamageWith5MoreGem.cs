/// <summary>
/// Gem attacks damage this enemy only in an element erased this round in a group of five gems or
/// more. Skill hits pass.
/// </summary>
public class CanDamageWith5MoreGem : BossRuleEA
{
	protected bool[] fiveOrMore = new bool[Element.NUM_ELEMENT];
	protected bool[] lessThanFive = new bool[Element.NUM_ELEMENT];

	protected override void StartMove()
	{
		base.StartMove();
		System.Array.Clear(fiveOrMore, 0, fiveOrMore.Length);
		System.Array.Clear(lessThanFive, 0, lessThanFive.Length);
	}

	protected override void Eat(int numEaten, int element, PuzzleGem[] eatenGem)
	{
		if (numEaten >= 5)
			fiveOrMore[element] = true;
		else
			lessThanFive[element] = true;
	}

	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return !IsNormalAttack(attackType) || fiveOrMore[element];
	}
}
