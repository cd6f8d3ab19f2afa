/// <summary>
/// For numOfTurn rounds the team holds its attacks back; in the last round everything held is
/// released on top of that round's attack.
/// </summary>
public class AccumulateAttackToNextRoundAS : PlayerStatusActiveSkill
{
	public AccumulateAttackToNextRoundAS(int numOfTurn, int id)
	{
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 234;
	}

	/// <summary>
	/// Multiplier of the held attack when it is released.
	/// </summary>
	public virtual float Rate
	{
		get { return 1f; }
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(NewStatus(playerMonsterInstance), true);
	}

	protected virtual PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new AccumulateAttackToNextRoundASStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
