
/// <summary>
/// Activation calls SetFalse on considerEnemyDefence for each monster in LevelPlayerMonster,
/// passing itself; deactivation calls SetTrue with itself for each monster then listed.
/// </summary>
public class SO_IgnoreEnemeyDefence : SkillOutcome
{
	public SO_IgnoreEnemeyDefence ()
	{

	}

	protected override void _Activate()
	{
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			Labyrinth.LevelPlayerMonster[i].considerEnemyDefence.SetFalse(this);
		}
	}
	
	protected override void _DeActivate()
	{
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			Labyrinth.LevelPlayerMonster[i].considerEnemyDefence.SetTrue(this);
		}
	}
}
