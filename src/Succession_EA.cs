/// <summary>
/// When the enemy dies, its attack is handed on, shared evenly among the enemies still alive.
/// </summary>
public class Succession_EA : BossRuleEA
{
	protected override void Died()
	{
		System.Collections.Generic.List<EnemyInstance> heirs = Labyrinth.BattleZoneEnemy.FindAll(e => e != _enemyInstance && Alive(e));
		for (int i = 0; i < heirs.Count; i++)
			heirs[i].mData.mAttackAddedValue += _enemyInstance.mData.mAttack / heirs.Count;
	}
}
