/// <summary>
/// As MustKillTogether, but only the other enemies that carry this attribute must fall in the
/// same round.
/// </summary>
public class MustKillTogetherV2 : MustKillTogether
{
	protected override bool MustFallWith(EnemyInstance other)
	{
		return other.mData.enemyAttribute is MustKillTogetherV2;
	}
}
