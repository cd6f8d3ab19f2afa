/// <summary>
/// For numOfTurn rounds, the team's attack rises with the number of elements eaten in the round
/// (hearts only with includeHeart): below minCount nothing, from maxCount on maxRate, in between
/// in even steps. With 4, 3 and 2: three elements give 1.5, four give 2.
/// </summary>
public class CountAteElementIncreaseAttackAS : IncreaseSelfDamageAS
{
	readonly int _maxCount;
	readonly int _minCount;
	readonly bool _includeHeart;

	public CountAteElementIncreaseAttackAS(int maxCount, int minCount, float maxRate, bool includeHeart, int numOfTurn, int id) : base(maxRate, numOfTurn, id)
	{
		_maxCount = maxCount;
		_minCount = minCount;
		_includeHeart = includeHeart;
		_grouping = 259;
	}

	public override int[] Members(PlayerMonsterInstance caster)
	{
		return Members(PlayerMonsterGetType.WHOLE_TEAM, null, caster);
	}

	public override float Rate()
	{
		int count = 0;
		for (int e = 1; e < Element.NUM_ELEMENT; e++)
			if (Puzzle.haveErasedEachRound[e] && (_includeHeart || e != Element.HEART))
				count++;
		if (count < _minCount)
			return 1f;
		return 1f + (_rate - 1f) * UnityEngine.Mathf.Min(1f, (count - _minCount + 1f) / (_maxCount - _minCount + 1f));
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new CountAteElementIncreaseAttackStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
