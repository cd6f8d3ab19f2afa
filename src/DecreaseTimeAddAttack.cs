/// <summary>
/// Scales the gem-moving time by timeRate (0.5 halves it), multiplies the whole team's attack and
/// multiplies its HP.
/// </summary>
public class DecreaseTimeAddAttack : AddAttack_moveGemTime
{
	readonly float _timeRate;
	readonly float _hpPercent;

	public DecreaseTimeAddAttack(float timeRate, float percent, float hpPercent) : base(percent, 0f)
	{
		_timeRate = timeRate;
		_hpPercent = hpPercent;
		_timeFuncPriority = 5;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		base.Activate(caster);
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			Labyrinth.LevelPlayerMonster[i].mData.mHPMultiplierManager.Multiply(_hpPercent, this);
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		base.DeActivate(caster);
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			Labyrinth.LevelPlayerMonster[i].mData.mHPMultiplierManager.Remove(this);
	}

	protected override void ChangePuzzleTimeFunc()
	{
		Puzzle.protectedData.timeBarCountDownTime *= _timeRate;
	}
}
