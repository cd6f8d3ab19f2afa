/// <summary>
/// The enemy attacks once as soon as it appears, before the player moves.
/// </summary>
public class PreEmptiveStrikeEA : BossRuleEA
{
	public PreEmptiveStrikeEA()
	{
		every = 0;
	}

	protected override void Act()
	{
		Labyrinth.instance.EnemyStartAttack(_enemyInstance);
	}
}
