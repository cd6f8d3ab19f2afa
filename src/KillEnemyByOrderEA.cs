/// <summary>
/// The enemies must be killed in their order on screen: this one can be damaged only when every
/// enemy before it (after it, when reversed) is dead.
/// </summary>
public class KillEnemyByOrderEA : BossRuleEA
{
	readonly bool _reversed;

	public KillEnemyByOrderEA(bool reversed)
	{
		_reversed = reversed;
	}

	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			EnemyInstance other = Labyrinth.BattleZoneEnemy[i];
			if (other != _enemyInstance && Alive(other) && (other.mData.monsterIndex < _enemyInstance.mData.monsterIndex) != _reversed)
				return false;
		}
		return true;
	}
}
