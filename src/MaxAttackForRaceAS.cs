/// <summary>
/// For numOfTurn rounds, the monsters of the races attack with the team's highest attack times
/// rate.
/// </summary>
public class MaxAttackForRaceAS : PlayerStatusActiveSkill
{
	public readonly int[] _races;
	public readonly float _rate;

	public MaxAttackForRaceAS(int[] races, float rate, int numOfTurn, int id)
	{
		_races = races;
		_rate = rate;
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 232;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new MaxAttackForRacePlayerStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
