
/// <summary>
/// Activation and deactivation do nothing, so this outcome has no effect.
/// </summary>
public class SO_tmplateBoss : SkillOutcome
{
	public SO_tmplateBoss ()
	{

	}
	protected override void _Activate()
	{

	}
	
	protected override void _DeActivate()
	{

	}
}
