/// <summary>
/// While the enemy lives every team monster not of the race attacks at attackFactor of its
/// strength.
/// </summary>
public class ReducePlayerAttackExceptRaceEA : ReducePlayerRaceAttackEA
{
	public ReducePlayerAttackExceptRaceEA(int race, float attackFactor) : base(race, attackFactor)
	{
	}

	protected override bool Reduces(PlayerMonsterData monster)
	{
		return !monster.IsRace(_type);
	}
}
