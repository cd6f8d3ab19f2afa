/// <summary>
/// For numOfTurn rounds, the damage enemies deal to the team is multiplied by rate.
/// </summary>
public class ReducePlayerDamageTaken : PlayerStatusActiveSkill
{
	protected readonly float _rate;

	public ReducePlayerDamageTaken(int numOfTurn, float rate, int id)
	{
		_numOfTurn = numOfTurn;
		_rate = rate;
		_id = id;
		_grouping = 200;
	}

	public virtual float Rate
	{
		get { return _rate; }
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new ReducePlayerDamageTakenStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
