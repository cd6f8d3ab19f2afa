using UnityEngine;

/// <summary>
/// Gem attacks damage this enemy only in a round that erased one group in the shape: 1 a full row,
/// 2 a full column, 3 a cross, 4 a two-by-two square, 5 a three-by-three square. With exact, the
/// group must be that shape and no more. With judgeSkills, skill hits need the shape too.
/// </summary>
public class FixedShapeEA : BossRuleEA
{
	static readonly Vector2[][] shapes = new Vector2[][]
	{
		new Vector2[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(2, 0), new Vector2(3, 0), new Vector2(4, 0), new Vector2(5, 0) },
		new Vector2[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(0, 2), new Vector2(0, 3), new Vector2(0, 4) },
		new Vector2[] { new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(2, 1), new Vector2(1, 2) },
		new Vector2[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) },
		new Vector2[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(2, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(2, 1), new Vector2(0, 2), new Vector2(1, 2), new Vector2(2, 2) }
	};

	readonly Vector2[] _shape;
	readonly bool _judgeSkills;
	readonly bool _exact;

	public FixedShapeEA(int shape, bool judgeSkills, bool exact)
	{
		_shape = shapes[shape - 1];
		_judgeSkills = judgeSkills;
		_exact = exact;
	}

	protected override void StartMove()
	{
		base.StartMove();
		counter = 0;
	}

	protected override void Eat(int numEaten, int element, PuzzleGem[] eatenGem)
	{
		if (_exact && numEaten != _shape.Length)
			return;
		bool[] cell = new bool[Puzzle.numOfPuzzleGem];
		for (int i = 0; i < numEaten; i++)
			cell[eatenGem[i].index] = true;
		for (int start = 0; start < cell.Length; start++)
		{
			bool all = true;
			for (int j = 0; j < _shape.Length && all; j++)
			{
				int x = start % 6 + (int)_shape[j].x, y = start / 6 + (int)_shape[j].y;
				all = x < 6 && y * 6 + x < cell.Length && cell[y * 6 + x];
			}
			if (all)
				counter = 1;
		}
	}

	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return (!IsNormalAttack(attackType) && !_judgeSkills) || counter == 1;
	}
}
