/// <summary>
/// Takes away all the skill charge of the other team members, and for numOfTurn rounds multiplies
/// the attack of the element's monsters (the whole team with attackAll) by rate.
/// </summary>
public class RemoveAllCDAndDamage : IncreaseSelfDamageAS
{
	readonly bool _attackAll;
	readonly int _element;

	public RemoveAllCDAndDamage(int numOfTurn, float rate, bool attackAll, int element, int id) : base(rate, numOfTurn, id)
	{
		_attackAll = attackAll;
		_element = element;
		_grouping = 214;
	}

	public override int[] Members(PlayerMonsterInstance caster)
	{
		return _attackAll ? Members(PlayerMonsterGetType.WHOLE_TEAM, null, caster) : Members(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { _element }, caster);
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			if (Labyrinth.LevelPlayerMonster[i] != playerMonsterInstance)
				Labyrinth.LevelPlayerMonster[i].mData.currentActiveSkillRound = Labyrinth.LevelPlayerMonster[i].mData.totalActiveSkillRound;
		base.Activate(playerMonsterInstance);
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new RemoveAllCDAndDamageStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
