/// <summary>
/// The enemy hides in the dark: its attack countdown is not shown while it lives.
/// </summary>
public class DarkSpaceEA : BossRuleEA
{
	protected override void _Activate()
	{
		base._Activate();
		_enemyInstance.roundLeft_JText.myR.enabled = false;
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		_enemyInstance.roundLeft_JText.myR.enabled = true;
	}
}
