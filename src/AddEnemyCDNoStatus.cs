/// <summary>
/// Puts every enemy's attack countdown back by addCD rounds, to at most maxCD, with no status
/// left on the enemies.
/// </summary>
public class AddEnemyCDNoStatus : ActiveSkill
{
	readonly int _maxCD;
	readonly int _addCD;

	public AddEnemyCDNoStatus(int maxCD, int id, int addCD)
	{
		_maxCD = maxCD;
		_addCD = addCD;
	}

	public override bool CheckCanUse()
	{
		return AreaDamageSkill.AliveEnemies().Count > 0;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		foreach (EnemyInstance enemy in AreaDamageSkill.AliveEnemies())
			AddCD(enemy, _addCD, _maxCD);
	}

	public static void AddCD(EnemyInstance enemy, int addCD, int maxCD)
	{
		enemy.mData.mReadyRound = UnityEngine.Mathf.Min(enemy.mData.mReadyRound + addCD, maxCD);
		enemy.UpdateRoundDisplay();
	}
}
