/// <summary>
/// The first freeSteps gem swaps of a drag are free. With stopDrag the drag ends there; otherwise
/// every further swap costs the player damage. counter holds the swaps of the current drag.
/// </summary>
public class MovingGemBossSkill : BossRuleEA
{
	readonly float _damage;
	readonly bool _stopDrag;
	readonly int _freeSteps;

	public MovingGemBossSkill(float damage, bool stopDrag, int freeSteps)
	{
		_damage = damage;
		_stopDrag = stopDrag;
		_freeSteps = freeSteps;
	}

	protected override void _Activate()
	{
		base._Activate();
		SkillInstance.movingGemEvent += MovingGemFunc;
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		SkillInstance.movingGemEvent -= MovingGemFunc;
	}

	protected override void StartMove()
	{
		base.StartMove();
		counter = 0;
	}

	void MovingGemFunc(int xIndex, int yIndex, ref bool instantStop)
	{
		if (++counter <= _freeSteps || !Alive(_enemyInstance))
			return;
		if (_stopDrag)
			instantStop = true;
		else
			HurtPlayer(_damage, true);
	}
}
