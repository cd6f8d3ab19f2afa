/// <summary>
/// Adds to its base status a heal each turn, sized from the skill's _recoverRate and removed with
/// the status. Both constructors set save tag 53, so a status restored from a save array saves the
/// same way.
/// </summary>
public class RecoverAndCanSurviveWhenHPOverStatus : ReturnAttackAndHpOverPercentNoDieState
{
	SkillOutcome heal;

	public RecoverAndCanSurviveWhenHPOverStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 53;
	}

	public RecoverAndCanSurviveWhenHPOverStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 53;
	}

	public override void Activate()
	{
		base.Activate();
		iconIndex = IconIndex.ICON012;
		// The amount is fixed here, when the status activates: mFinalHeal 1000 times _recoverRate
		// 0.5 gives 500. The cast needs skill to be a RecoverAndCanSurviveWhenHPOver.
		heal = new SO_HealEachTurn(PlayerData.mFinalHeal * ((RecoverAndCanSurviveWhenHPOver)skill)._recoverRate);
		heal.Activate(null, _playerMonsterInstance);
	}

	public override void DeActivate()
	{
		base.DeActivate();
		// heal is only assigned in Activate, so this needs Activate to have run first.
		heal.DeActivate();
	}
}
