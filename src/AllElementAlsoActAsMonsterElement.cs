/// <summary>
/// For numOfTurn rounds, gems of the fromElements also count as each of the toElements at
/// percent of their power (countAsErased marks the toElements as really erased).
/// </summary>
public class AllElementAlsoActAsMonsterElement : PlayerStatusActiveSkill
{
	public readonly float _percent;
	public readonly int[] _fromElements;
	public readonly int[] _toElements;
	public readonly bool _countAsErased;

	public AllElementAlsoActAsMonsterElement(int numOfTurn, int id, float percent, int[] fromElements, int[] toElements, bool countAsErased)
	{
		_numOfTurn = numOfTurn;
		_id = id;
		_percent = percent;
		_fromElements = fromElements;
		_toElements = toElements;
		_countAsErased = countAsErased;
		_grouping = 217;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new AllElementAlsoActAsMonsterElementStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
