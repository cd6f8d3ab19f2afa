/// <summary>
/// Skill definition that stores the rates, extra outcome, grouping, turn count, id and icon for
/// AddXBaseOnEnemyKillPlayerStatus. Activate plays the basic skill sound and adds a new status for
/// the casting monster. The status's load constructor also builds this type by id to recover these
/// values.
/// </summary>
public class AddXBaseOnEnemyKillPlayerStatusAS : PlayerStatusActiveSkill
{
	public readonly float _attackRate;
	public readonly float _recoverRate;
	public readonly float _damageTakenRate;
	public readonly SkillOutcome _extraSkillOutcome;
	public readonly IconIndex _iconIndex;

	public AddXBaseOnEnemyKillPlayerStatusAS(float attackRate, float recoverRate, float damageTakenRate, SkillOutcome extraSkillOutcome, int grouping, int numOfTurn, int id, IconIndex iconIndex)
	{
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = grouping;
		_attackRate = attackRate;
		_recoverRate = recoverRate;
		_damageTakenRate = damageTakenRate;
		_extraSkillOutcome = extraSkillOutcome;
		_iconIndex = iconIndex;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new AddXBaseOnEnemyKillPlayerStatus(playerMonsterInstance, _attackRate, _recoverRate, _damageTakenRate, _extraSkillOutcome, _grouping, _numOfTurn, _id, _iconIndex), true);
	}
}
