/// <summary>
/// For numOfTurn rounds, the monsters whose element makes a full attack hit rate times as hard.
/// </summary>
public class ExtraFullAttack : IncreaseSelfDamageAS
{
	public ExtraFullAttack(int numOfTurn, int id, float rate) : base(rate, numOfTurn, id)
	{
		_iconIndex = IconIndex.ICON020;
		_grouping = 251;
	}

	public override int[] Members(PlayerMonsterInstance caster)
	{
		System.Collections.Generic.List<int> members = new System.Collections.Generic.List<int>();
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			if (Labyrinth.protectedData.fullCharge[Labyrinth.LevelPlayerMonster[i].mData.mElement])
				members.Add(i);
		return members.ToArray();
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new ExtraFullAttackStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
