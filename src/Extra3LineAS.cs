/// <summary>
/// Turns three random columns into the caster's element (Lv2 when toLv2), then hits every enemy
/// (only one in the thunder game) with the caster's attack times the multiplier.
/// </summary>
public class Extra3LineAS : ChangePuzzleElementActiveSkill
{
	readonly float _damage;
	readonly bool _considerDefence;
	readonly bool _isExtraThrunderGame;
	int[] columns = new int[0];

	public Extra3LineAS(float damage, bool considerDefence, bool toLv2, bool isExtraThrunderGame) : base(new int[0], 0, toLv2)
	{
		_damage = damage;
		_considerDefence = considerDefence;
		_isExtraThrunderGame = isExtraThrunderGame;
		isAttackSkill = true;
	}

	protected override bool IsChanged(PuzzleGem gem)
	{
		return System.Array.IndexOf(columns, Column(System.Array.IndexOf(Puzzle.protectedInstance.puzzleGems, gem))) != -1;
	}

	public override bool CheckCanUse()
	{
		return AreaDamageSkill.AliveEnemies().Count > 0;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		columns = RandLib.Shuffle(new int[] { 0, 1, 2, 3, 4, 5 }, 6, 3, 4);
		ChangeGems(Candidates(), playerMonster.mData.mElement, _toLv2);
		foreach (EnemyInstance enemy in AreaDamageSkill.AliveEnemies())
		{
			AreaDamageSkill.Hit(enemy, playerMonster.mData.mAttack * _damage, playerMonster.mData.mElement, playerMonster, _considerDefence, false);
			if (_isExtraThrunderGame)
				break;
		}
	}
}
