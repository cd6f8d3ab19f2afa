/// <summary>
/// While the erased-bomb freeze lasts every living enemy heals a tenth of its maximum HP when the
/// round ends.
/// </summary>
public class SO_HealBossBombBoss : SO_HaveErasedBombGemBoss
{
	protected override void _FreezeAction()
	{
		SkillInstance.endWholeRoundEvent += HealAll;
	}

	protected override void _UnFreezeAction()
	{
		SkillInstance.endWholeRoundEvent -= HealAll;
	}

	void HealAll()
	{
		foreach (EnemyInstance enemy in Labyrinth.BattleZoneEnemy)
			if (!enemy.isDead)
				enemy.Heal(0.1f * enemy.mData.mMaxHP);
	}
}
