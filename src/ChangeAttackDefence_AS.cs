/// <summary>
/// Casts a ChangeAttackDefence_ASStatus: for numOfTurn rounds attack is multiplied by attackRate
/// and damage taken by damageTakenRate.
/// </summary>
public class ChangeAttackDefence_AS : PlayerStatusActiveSkill
{
	readonly float _attackRate;
	readonly float _damageTakenRate;

	public ChangeAttackDefence_AS(float attackRate, float damageTakenRate, int numOfTurn, int id)
	{
		_attackRate = attackRate;
		_damageTakenRate = damageTakenRate;
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 27;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new ChangeAttackDefence_ASStatus(_attackRate, _damageTakenRate, _numOfTurn, _id), true);
	}
}
