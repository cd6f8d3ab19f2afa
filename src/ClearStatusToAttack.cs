/// <summary>
/// Ends every status on the team and hits every enemy for damagePerStatus once per status ended,
/// in the element (0 for none).
/// </summary>
public class ClearStatusToAttack : ActiveSkill
{
	readonly float _damagePerStatus;
	readonly int _element;

	public ClearStatusToAttack(float damagePerStatus, int element)
	{
		_damagePerStatus = damagePerStatus;
		_element = element;
		isAttackSkill = true;
	}

	public override bool CheckCanUse()
	{
		return Labyrinth.statusCounter > 0;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		int count = Labyrinth.statusCounter;
		for (int i = 0; i < count; i++)
			Labyrinth.status[i].forceEndStatus = true;
		foreach (EnemyInstance enemy in AreaDamageSkill.AliveEnemies())
			AreaDamageSkill.Hit(enemy, _damagePerStatus * count, _element, playerMonster, false, _element == 0);
	}
}
