/// <summary>
/// For numOfTurn rounds, up to numToBeChanged gems of fromElement turn into toElement as each
/// enemy round starts, as ChangePuzzleGemEveryRound_OnOff does while on.
/// </summary>
public class ChangePuzzleGemEveryRoundAS : PlayerStatusActiveSkill
{
	public readonly int _numToBeChanged;
	public readonly int _fromElement;
	public readonly int _toElement;

	public ChangePuzzleGemEveryRoundAS(int numToBeChanged, int fromElement, int toElement, int numOfTurn, int id)
	{
		_numToBeChanged = numToBeChanged;
		_fromElement = fromElement;
		_toElement = toElement;
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 265;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new ChangePuzzleGemEveryRoundStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
