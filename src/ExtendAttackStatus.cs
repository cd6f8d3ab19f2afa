/// <summary>
/// The RippleStatus that ExtendAttackAS gives its monsters; both constructors set save tag 60,
/// whether the status is new or loaded.
/// </summary>
public class ExtendAttackStatus : RippleStatus
{
	public ExtendAttackStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 60;
	}

	public ExtendAttackStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 60;
	}
}
