/// <summary>
/// While the enemy lives every team monster not of the element attacks at attackFactor of its
/// strength.
/// </summary>
public class ReducePlayerAttackExceptElementEA : ReducePlayerRaceAttackEA
{
	public ReducePlayerAttackExceptElementEA(int element, float attackFactor) : base(element, attackFactor)
	{
	}

	protected override bool Reduces(PlayerMonsterData monster)
	{
		return monster.mElement != _type;
	}
}
