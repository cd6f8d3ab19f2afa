/// <summary>
/// For numOfTurn rounds, the power the team gains from eaten gems is multiplied by rate.
/// </summary>
public class AddEatGemAttackAS : PlayerStatusActiveSkill
{
	public readonly float _rate;

	public AddEatGemAttackAS(float rate, int numOfTurn, int id)
	{
		_rate = rate;
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 223;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new AddEatGemAttackStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
