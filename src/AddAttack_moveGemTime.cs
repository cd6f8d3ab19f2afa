using UnityEngine;

/// <summary>
/// Adds seconds to the gem-moving time of every round and multiplies the whole team's attack. It
/// also times each move, for the skills built on it whose attack follows the time spent.
/// </summary>
public class AddAttack_moveGemTime : IncreaseAttack
{
	readonly float _seconds;
	/// <summary>
	/// Order among the time changes: additions run at 3, scaling at 5.
	/// </summary>
	protected int _timeFuncPriority = 3;
	float _moveStartTime;
	protected float _usedTime;

	public AddAttack_moveGemTime(float percent, float seconds) : base(percent)
	{
		_seconds = seconds;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		base.Activate(caster);
		Puzzle.AddChangePuzzleTimeFunc(ChangePuzzleTimeFunc, _timeFuncPriority);
		SkillInstance.startMoveGemEvent += StartMoveGemFunc;
		SkillInstance.fingerUpEvent += FingerUpFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		base.DeActivate(caster);
		Puzzle.RemoveChangePuzzleTimeFunc(ChangePuzzleTimeFunc);
		SkillInstance.startMoveGemEvent -= StartMoveGemFunc;
		SkillInstance.fingerUpEvent -= FingerUpFunc;
	}

	protected virtual void ChangePuzzleTimeFunc()
	{
		Puzzle.protectedData.timeBarCountDownTime += _seconds;
	}

	protected virtual float AttackRate()
	{
		return _percent;
	}

	void StartMoveGemFunc()
	{
		_moveStartTime = Time.time;
	}

	void FingerUpFunc()
	{
		_usedTime = Time.time - _moveStartTime;
	}

	protected override void PerformPlayerAttackFunc()
	{
		float rate = AttackRate();
		if (rate != 1f)
			SkillInstance.MultiplyPlayerDamageBeforeAttack(rate, _caster);
	}
}
