/// <summary>
/// For numOfTurn rounds, gems move freely within the move time, as FreeMoveGem_OnOff does.
/// </summary>
public class FreeMoveGem_StatusAS : PlayerStatusActiveSkill
{
	public FreeMoveGem_StatusAS(int numOfTurn, int id)
	{
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 250;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new FreeMoveGem_Status(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
