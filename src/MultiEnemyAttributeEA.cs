/// <summary>
/// Several attributes on one enemy. Its icon, unless NONE, is shown before the parts show theirs.
/// </summary>
public class MultiEnemyAttributeEA : EnemyAttribute
{
	public EnemyAttribute[] _enemyAttributes;
	private readonly IconIndex _iconIndex;

	public MultiEnemyAttributeEA(EnemyAttribute[] enemyAttributes, IconIndex iconIndex)
	{
		_enemyAttributes = enemyAttributes;
		_iconIndex = iconIndex;
	}

	/// <summary>
	/// Builds the parts from the attribute table by index.
	/// </summary>
	public MultiEnemyAttributeEA(int[] attributeIndex, IconIndex iconIndex)
		: this(new EnemyAttribute[attributeIndex.Length], iconIndex)
	{
		for (int i = 0; i < attributeIndex.Length; i++)
			_enemyAttributes[i] = initEnemyAttribute[attributeIndex[i]]();
	}

	public override void Activate(EnemyInstance enemyInstance)
	{
		if (_iconIndex != IconIndex.NONE)
			enemyInstance.DisplayBossIcon(_iconIndex);
		foreach (EnemyAttribute a in _enemyAttributes)
			a.Activate(enemyInstance);
	}

	public override void DeActivate(ref bool skipEnd)
	{
		foreach (EnemyAttribute a in _enemyAttributes)
			a.DeActivate(ref skipEnd);
	}

	public override void ForceDeActivate()
	{
		foreach (EnemyAttribute a in _enemyAttributes)
			a.ForceDeActivate();
	}

	public override void ActivateForOther()
	{
		foreach (EnemyAttribute a in _enemyAttributes)
			a.ActivateForOther();
	}

	/// <summary>
	/// One block holding the parts' blocks in order: a length word, then each part's own save
	/// (its length word and words, or a single 0).
	/// </summary>
	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		int start = saveArrayCounter++;
		foreach (EnemyAttribute a in _enemyAttributes)
			a.Save(saveArray, ref saveArrayCounter);
		saveArray[start] = saveArrayCounter - start - 1;
	}

	/// <summary>
	/// Hands each part its own words, or null for a part that saved a 0.
	/// </summary>
	public override void Load(int[] saveArray)
	{
		if (saveArray == null)
			return;
		int counter = 0;
		foreach (EnemyAttribute a in _enemyAttributes)
		{
			int length = saveArray[counter++];
			a.Load(length == 0 ? null : ArrayLib.Extract(saveArray, counter, length));
			counter += length;
		}
	}
}
