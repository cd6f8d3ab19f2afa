/// <summary>
/// AccumulateAttackToNextRoundAS whose held attack is multiplied by rate when released.
/// </summary>
public class SaverPower : AccumulateAttackToNextRoundAS
{
	readonly float _rate;

	public SaverPower(int numOfTurn, float rate, int id) : base(numOfTurn, id)
	{
		_rate = rate;
		_grouping = 228;
	}

	public override float Rate
	{
		get { return _rate; }
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new SaverPowerStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
