/// <summary>
/// For numOfTurn rounds, heals the team by its recover times recoverRate at each round's end.
/// </summary>
public class HealEachTurn : PlayerStatusActiveSkill
{
	public readonly float _recoverRate;

	public HealEachTurn(int numOfTurn, float recoverRate, int id)
	{
		_numOfTurn = numOfTurn;
		_recoverRate = recoverRate;
		_id = id;
		_grouping = 205;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new HealEachTurnStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
