/// <summary>
/// For numOfTurn rounds, hearts that would drop come down as the element instead. The other
/// drop-table skills build on it.
/// </summary>
public class DropHeartToDropOtherAS : PlayerStatusActiveSkill
{
	public readonly int _element;

	public DropHeartToDropOtherAS(int numOfTurn, int element, int id)
	{
		_numOfTurn = numOfTurn;
		_element = element;
		_id = id;
		_grouping = 224;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(NewStatus(playerMonsterInstance), true);
	}

	protected virtual PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new DropHeartToDropOtherASStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
