/// <summary>
/// For numOfTurn rounds, the attack of the team member charged the most at each attack is
/// multiplied by rate.
/// </summary>
public class OneMonsterAttackUpAS : IncreaseSelfDamageAS
{
	public OneMonsterAttackUpAS(float rate, int numOfTurn, int id) : base(rate, numOfTurn, id)
	{
		_grouping = 264;
	}

	public override int[] Members(PlayerMonsterInstance caster)
	{
		int strongest = 0;
		for (int i = 1; i < Labyrinth.LevelPlayerMonster.Count; i++)
			if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > Labyrinth.LevelPlayerMonster[strongest].mData.mAimPower)
				strongest = i;
		return new int[] { strongest };
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new OneMonsterAttackUpStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
