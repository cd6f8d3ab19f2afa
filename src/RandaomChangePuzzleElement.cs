/// <summary>
/// Picks numElement elements at random from the pool and turns their gems into the element.
/// </summary>
public class RandaomChangePuzzleElement : ChangePuzzleElementActiveSkill
{
	readonly int[] _pool;
	readonly int _numElement;

	public RandaomChangePuzzleElement(int[] pool, int toElement, int numElement, bool toLv2) : base(pool, toElement, toLv2)
	{
		_pool = pool;
		_numElement = numElement;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		_fromElement = RandLib.Shuffle(_pool, _pool.Length, _numElement, 4);
		base.Activate(playerMonster);
		_fromElement = _pool;
	}
}
