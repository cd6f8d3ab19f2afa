/// <summary>
/// While the erased-bomb freeze lasts every living enemy heals a tenth of its maximum HP at the
/// start of each enemy round.
/// </summary>
public class SO_HealBossBombBoss : SO_HaveErasedBombGemBoss
{
	protected override void _FreezeAction()
	{
		SkillInstance.startProcessEnemyRoundEvent += StartProcessEnemyRoundFunc;
	}

	protected override void _UnFreezeAction()
	{
		SkillInstance.startProcessEnemyRoundEvent -= StartProcessEnemyRoundFunc;
	}

	void StartProcessEnemyRoundFunc()
	{
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
			if (!Labyrinth.BattleZoneEnemy[i].isDead)
				Labyrinth.BattleZoneEnemy[i].Heal(0.1f * Labyrinth.BattleZoneEnemy[i].mData.mMaxHP);
	}
}
