/// <summary>
/// For numOfTurn rounds, every gem of fromElement eaten makes a gem of toElement drop.
/// </summary>
public class AteGemtoDropAnotherGemAS : PlayerStatusActiveSkill
{
	public readonly int _fromElement;
	public readonly int _toElement;

	public AteGemtoDropAnotherGemAS(int fromElement, int toElement, int numOfTurn, int id)
	{
		_fromElement = fromElement;
		_toElement = toElement;
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 257;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(NewStatus(playerMonsterInstance), true);
	}

	protected virtual PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new AteGemtoDropAnotherGemStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
