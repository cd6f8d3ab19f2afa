/// <summary>
/// For numOfTurn rounds, each normal attack on an enemy ripples percent of its damage to every
/// other enemy, without element.
/// </summary>
public class Ripple : PlayerStatusActiveSkill
{
	public readonly float _percent;
	public bool _considerDefence;

	public Ripple(int numOfTurn, int id, float percent)
	{
		_numOfTurn = numOfTurn;
		_id = id;
		_percent = percent;
		_grouping = 209;
		isAttackSkill = true;
	}

	/// <summary>
	/// Whether this attacker's hits spread.
	/// </summary>
	public virtual bool Spreads(PlayerMonsterInstance attacker)
	{
		return true;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(NewStatus(playerMonsterInstance), true);
	}

	protected virtual PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new RippleStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
