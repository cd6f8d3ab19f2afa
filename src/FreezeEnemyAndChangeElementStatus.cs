/// <summary>
/// Per-enemy status of FreezeEnemyAndChangeElement: besides the element change, it marks the enemy
/// frozen, hooks the start of the enemy round and runs the skill's outcome on the enemy, and
/// DeActivate undoes each step. Both constructors set the same save tag and icon, so a restored
/// status matches a fresh one.
/// </summary>
public class FreezeEnemyAndChangeElementStatus : ChangeEnemyElementStatus
{
	public FreezeEnemyAndChangeElementStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 2;
		iconIndex = IconIndex.ICON056;
	}

	public FreezeEnemyAndChangeElementStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 2;
		iconIndex = IconIndex.ICON056;
	}

	SkillOutcome Outcome()
	{
		return ((FreezeEnemyAndChangeElement)skill)._skillOutcome;
	}

	public override void Activate(EnemyInstance enemyInstance)
	{
		base.Activate(enemyInstance);
		enemyInstance.haveFreezeStatus = true;
		SkillInstance.startProcessEnemyRoundEvent += StartProcessEnemyRoundFunc;
		if (Outcome() != null)
			Outcome().Activate(null, enemyInstance);
	}

	public override void DeActivate()
	{
		base.DeActivate();
		_enemyInstance.haveFreezeStatus = false;
		// Without this unsubscribe the handler would stay on the event and keep adding rounds to
		// this enemy after the status ends.
		SkillInstance.startProcessEnemyRoundEvent -= StartProcessEnemyRoundFunc;
		if (Outcome() != null)
			Outcome().DeActivate();
	}

	/// <summary>
	/// Puts back the round the countdown is about to lose.
	/// </summary>
	void StartProcessEnemyRoundFunc()
	{
		_enemyInstance.AddRoundNonRepeat(false);
	}
}
