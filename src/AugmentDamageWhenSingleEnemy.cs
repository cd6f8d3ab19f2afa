/// <summary>
/// Multiplies the whole team's attack while exactly one enemy is left alive.
/// </summary>
public class AugmentDamageWhenSingleEnemy : IncreaseAttack
{
	public AugmentDamageWhenSingleEnemy(float percent) : base(percent)
	{
	}

	protected override void PerformPlayerAttackFunc()
	{
		int alive = 0;
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			if (Labyrinth.BattleZoneEnemy[i].mData.mCurrentHP > 0)
				alive++;
		}
		if (alive == 1)
			base.PerformPlayerAttackFunc();
	}
}
