/// <summary>
/// The enemy stays hidden, out of reach, while any other enemy of the zone is alive, and shows
/// itself at the end of the round in which it is the last one left.
/// </summary>
public class HideEnemy_EA : BossRuleEA
{
	protected override void _Activate()
	{
		base._Activate();
		Hide(OtherEnemyAlive());
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		Hide(false);
	}

	void Hide(bool hide)
	{
		_enemyInstance.hided = hide;
		_enemyInstance.myR.enabled = !hide;
	}

	protected override void Round()
	{
		if (_enemyInstance.hided && !OtherEnemyAlive())
			Hide(false);
	}
}
