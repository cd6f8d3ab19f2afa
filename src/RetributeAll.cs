/// <summary>
/// Like RetributeOne, but each hit the team took comes back on every enemy.
/// </summary>
public class RetributeAll : RetributeOne
{
	public RetributeAll(int element, float multiple) : base(element, multiple)
	{
	}

	protected override void Retribute(EnemyInstance attacker, float damage)
	{
		Labyrinth.instance.DamageAllEnemy(damage, _element, _caster, true, false, false);
	}
}
