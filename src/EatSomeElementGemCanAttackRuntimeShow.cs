/// <summary>
/// As EatSomeElementGemCanAttack, and the enemy flashes during the drag the moment it opens.
/// </summary>
public class EatSomeElementGemCanAttackRuntimeShow : EatSomeElementGemCanAttack
{
	bool shown;

	public EatSomeElementGemCanAttackRuntimeShow(int[] elements, int[] attackElements, int numElement, int maxDamageLocked, float damageShareLocked)
		: base(elements, attackElements, numElement, maxDamageLocked, damageShareLocked)
	{
	}

	protected override void StartMove()
	{
		base.StartMove();
		shown = false;
	}

	protected override void Eat(int numEaten, int element, PuzzleGem[] eatenGem)
	{
		if (!shown && Open)
		{
			shown = true;
			_enemyInstance.Flash();
		}
	}
}
