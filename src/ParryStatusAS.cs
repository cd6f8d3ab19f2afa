/// <summary>
/// For numOfTurn rounds, the team parries hits at parryRate (1 or more always parries); with a
/// damageTakenRate of 0 or more, the hits it takes are multiplied by it too.
/// </summary>
public class ParryStatusAS : PlayerStatusActiveSkill
{
	public readonly float _parryRate;
	public readonly float _damageTakenRate;

	public ParryStatusAS(int numOfTurn, float parryRate, int id, float damageTakenRate)
	{
		_numOfTurn = numOfTurn;
		_parryRate = parryRate;
		_id = id;
		_damageTakenRate = damageTakenRate;
		_grouping = 254;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new ParryPlayerStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
