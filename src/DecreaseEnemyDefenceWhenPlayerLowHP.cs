/// <summary>
/// The enemy's defence follows the player's HP: at the start of each round it is its full defence
/// times the player's HP share, so a weakened player hits harder.
/// </summary>
public class DecreaseEnemyDefenceWhenPlayerLowHP : BossRuleEA
{
	protected override void _Activate()
	{
		base._Activate();
		Round();
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		_enemyInstance.mData.mDefenceManager.Remove(this);
	}

	protected override void Round()
	{
		_enemyInstance.mData.mDefenceManager.Remove(this);
		_enemyInstance.mData.mDefenceManager.Multiply(PlayerData.mCurrentHP / PlayerData.mMaxHP, this);
	}
}
