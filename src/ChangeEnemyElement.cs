/// <summary>
/// For numOfTurn rounds, every enemy takes the element.
/// </summary>
public class ChangeEnemyElement : ActiveSkill
{
	public readonly int _id;
	public readonly int _element;
	public readonly int _numOfTurn;
	public int _grouping = 216;

	public ChangeEnemyElement(int id, int element, int numOfTurn)
	{
		_id = id;
		_element = element;
		_numOfTurn = numOfTurn;
	}

	/// <summary>
	/// Multiplier of the damage an attack of attackElement deals to a changed enemy.
	/// </summary>
	public virtual float DamageRate(int attackElement)
	{
		return 1f;
	}

	/// <summary>
	/// Refused while enemy-status skills are blocked or an enemy already has this status.
	/// </summary>
	public override bool CheckCanUse()
	{
		return EnemyStatusActiveSkill.blockedEnemyStatusActiveSkill == 0 && Status.CanUseThisEnemyStatus(_grouping);
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.skill_changeElement);
		foreach (EnemyInstance enemy in AreaDamageSkill.AliveEnemies())
			enemy.AddStatus(NewStatus(playerMonster));
	}

	protected virtual EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new ChangeEnemyElementStatus(_numOfTurn, _id, playerMonster);
	}
}
