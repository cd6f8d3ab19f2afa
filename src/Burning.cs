/// <summary>
/// For numOfTurn rounds, every enemy burns for the caster's attack times damage, in the caster's
/// element, as each enemy round starts.
/// </summary>
public class Burning : PlayerStatusActiveSkill
{
	public readonly float _damage;

	public Burning(int numOfTurn, float damage, int id)
	{
		_numOfTurn = numOfTurn;
		_damage = damage;
		_id = id;
		_grouping = 207;
		isAttackSkill = true;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new BurningStatus(_numOfTurn, _id, playerMonsterInstance), true);
	}
}
