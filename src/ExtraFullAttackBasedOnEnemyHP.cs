/// <summary>
/// An AddExtraFullAttack that strikes only while some enemy still has at least hpRatio of its HP.
/// </summary>
public class ExtraFullAttackBasedOnEnemyHP : AddExtraFullAttack
{
	readonly float _hpRatio;

	public ExtraFullAttackBasedOnEnemyHP(float multiple, float hpRatio) : base(multiple, false, true)
	{
		_hpRatio = hpRatio;
	}

	protected override bool CanAttack()
	{
		foreach (EnemyInstance e in Labyrinth.BattleZoneEnemy)
		{
			if (e.mData.mCurrentHP > 0 && e.mData.GetHPRatio() >= _hpRatio)
				return true;
		}
		return false;
	}
}
