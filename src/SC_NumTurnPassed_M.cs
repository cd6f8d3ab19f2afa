/// <summary>
/// Counts whole rounds, increase at a time, and is valid once numTurn is reached (before it, with
/// isReverse). resetOnNewWave starts the count over in each wave. ChargeLeaderSkill adds rounds
/// through Charge.
/// </summary>
public class SC_NumTurnPassed_M : SkillCondition
{
	readonly int _numTurn;
	readonly bool _resetOnNewWave;
	readonly bool _isReverse;
	readonly int _increase;
	int _turnPassed;

	public SC_NumTurnPassed_M(int numTurn, bool resetOnNewWave, bool isReverse, int increase)
	{
		_numTurn = numTurn;
		_resetOnNewWave = resetOnNewWave;
		_isReverse = isReverse;
		_increase = increase;
		type = SkillConditionConstant.NUM_TURN_PASSED;
	}

	protected override void _Activate()
	{
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		if (_resetOnNewWave)
			SkillInstance.enterBattleZoneEvent += EnterBattleZoneFunc;
	}

	protected override void _DeActivate()
	{
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
		SkillInstance.enterBattleZoneEvent -= EnterBattleZoneFunc;
	}

	public override bool IsValid()
	{
		return (_turnPassed >= _numTurn) != _isReverse;
	}

	public void Charge(int num)
	{
		_turnPassed += num;
	}

	void EndWholeRoundFunc()
	{
		Charge(_increase);
	}

	void EnterBattleZoneFunc()
	{
		_turnPassed = 0;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = _turnPassed;
	}

	public override void Load(int[] saveArray, ref int saveArrayCounter)
	{
		_turnPassed = saveArray[saveArrayCounter++];
	}
}
