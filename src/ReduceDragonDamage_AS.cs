/// <summary>
/// For numOfTurn rounds, damage from enemies of the races is multiplied by rate.
/// </summary>
public class ReduceDragonDamage_AS : PlayerStatusActiveSkill
{
	public readonly float _rate;
	public readonly int[] _races;

	public ReduceDragonDamage_AS(float rate, int[] races, int numOfTurn, int id)
	{
		_rate = rate;
		_races = races;
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 241;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new ReduceDragonDamage_PlayerStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
