/// <summary>
/// Gem attacks damage this enemy only once numGem gems of the element have been erased within a
/// window of numRound rounds; the count then starts again. counter holds the gems counted and
/// roundsCounted the rounds of the window so far; both are saved.
/// </summary>
public class EatEnoughtElementGemCanAttack : BossRuleEA
{
	readonly int _element;
	readonly int _numGem;
	readonly int _numRound;
	int roundsCounted;

	public EatEnoughtElementGemCanAttack(int element, int numGem, int numRound)
	{
		_element = element;
		_numGem = numGem;
		_numRound = numRound;
	}

	protected override void Eat(int numEaten, int element, PuzzleGem[] eatenGem)
	{
		if (element == _element)
			counter += numEaten;
	}

	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return !IsNormalAttack(attackType) || counter >= _numGem;
	}

	protected override void Round()
	{
		if (counter >= _numGem || ++roundsCounted >= _numRound)
		{
			counter = 0;
			roundsCounted = 0;
		}
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 2;
		saveArray[saveArrayCounter++] = counter;
		saveArray[saveArrayCounter++] = roundsCounted;
	}

	public override void Load(int[] saveArray)
	{
		base.Load(saveArray);
		if (saveArray != null)
			roundsCounted = saveArray[1];
	}
}
