/// <summary>
/// The outcome form of AllDamage1ExceptRecover: while active, the enemy it belongs to takes at
/// most 1 per hit except from the recover (heart) element.
/// </summary>
public class SO_BossAllDamage1ExceptRecover : SkillOutcome
{
	readonly AllDamage1ExceptRecover rule = new AllDamage1ExceptRecover();

	protected override void _Activate()
	{
		rule.Activate(_enemyInstance);
	}

	protected override void _DeActivate()
	{
		bool skipEnd = false;
		rule.DeActivate(ref skipEnd);
	}
}
