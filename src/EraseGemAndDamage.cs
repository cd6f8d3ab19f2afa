/// <summary>
/// Erases the gems of one element (new random gems drop in their place) and hits every enemy in
/// damageElement with the caster's attack once for each gem erased.
/// </summary>
public class EraseGemAndDamage : ChangePuzzleElementActiveSkill
{
	protected int _damageElement;

	public EraseGemAndDamage(int eraseElement, int damageElement) : base(eraseElement, -1, false)
	{
		_damageElement = damageElement;
		isAttackSkill = true;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		int[] gems = Pick();
		ChangeGems(gems, _toElement, false);
		foreach (EnemyInstance enemy in AreaDamageSkill.AliveEnemies())
			AreaDamageSkill.Hit(enemy, playerMonster.mData.mAttack * gems.Length, _damageElement, playerMonster, true, false);
	}
}
