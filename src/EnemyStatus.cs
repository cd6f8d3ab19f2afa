/// <summary>
/// A status on one enemy, kept in its myStatus slots. EnemyInstance.AddStatus calls Activate,
/// places the icon, then calls Activate2; each round end calls FunctionCalledEachEndRound.
/// </summary>
public abstract class EnemyStatus : Status
{
	public int lv;

	/// <summary>
	/// Negative: a second status of the same grouping and lv replaces this one. Otherwise it is
	/// merged through Combine up to this many times.
	/// </summary>
	public int maxCanCombineNum = -1;
	public int alreadyCombinedNum;

	public EnemyInstance _enemyInstance;

	public virtual void Activate(EnemyInstance enemyInstance)
	{
		_enemyInstance = enemyInstance;
	}

	/// <summary>
	/// Runs once the status has its icon slot; a status that needs its icon acts here.
	/// </summary>
	public virtual void Activate2(EnemyInstance enemyInstance) { }

	/// <summary>
	/// Merges a same-kind status into this one: counts the merge and keeps the longer duration.
	/// </summary>
	public virtual void Combine(EnemyStatus status)
	{
		alreadyCombinedNum++;
		if (status.turnLeft > turnLeft)
			turnLeft = status.turnLeft;
	}

	/// <summary>
	/// Counts one round down. Returns true when the status has run out; it is then deactivated
	/// and the caller drops it.
	/// </summary>
	public virtual bool FunctionCalledEachEndRound(EnemyInstance enemyInstance)
	{
		if (--turnLeft > 0)
			return false;
		DeActivate();
		return true;
	}
}
