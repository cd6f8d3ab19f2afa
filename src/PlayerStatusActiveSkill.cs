/// <summary>
/// An active skill whose cast adds a player status built from these settings.
/// </summary>
public abstract class PlayerStatusActiveSkill : ActiveSkill
{
	public int _numOfTurn;
	public int _id;
	public int _grouping;
	public int _canCombineNum;

	/// <summary>
	/// Refused while a status of the same grouping that does not combine is on.
	/// </summary>
	public override bool CheckCanUse()
	{
		return Status.CanUseThisPlayerStatus(_grouping, _canCombineNum);
	}
}
