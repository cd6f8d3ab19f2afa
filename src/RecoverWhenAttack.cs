/// <summary>
/// For numOfTurn rounds, the team heals percent of the damage it deals in each round.
/// </summary>
public class RecoverWhenAttack : PlayerStatusActiveSkill
{
	public readonly float _percent;

	public RecoverWhenAttack(int numOfTurn, float percent, int id)
	{
		_numOfTurn = numOfTurn;
		_percent = percent;
		_id = id;
		_grouping = 213;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new RecoverWhenAttackStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
