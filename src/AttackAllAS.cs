/// <summary>
/// For numOfTurn rounds, every attack of the team hits all enemies.
/// </summary>
public class AttackAllAS : PlayerStatusActiveSkill
{
	public AttackAllAS(int numOfTurn, int id)
	{
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 221;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new AttackAllPlayerStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
