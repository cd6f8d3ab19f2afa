/// <summary>
/// Number of cells the held gem has passed through in the current move; each new move starts from
/// zero.
/// </summary>
public class SV_NumMoveGem : SkillValue
{
	int _numMove;

	public override void Activate()
	{
		_numMove = 0;
		SkillInstance.startMoveGemEvent += StartMoveGemFunc;
		SkillInstance.movingGemEvent += MovingGemFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.startMoveGemEvent -= StartMoveGemFunc;
		SkillInstance.movingGemEvent -= MovingGemFunc;
	}

	public override int GetValue()
	{
		return _numMove;
	}

	void StartMoveGemFunc()
	{
		_numMove = 0;
	}

	void MovingGemFunc(int xIndex, int yIndex, ref bool instantStop)
	{
		_numMove++;
	}
}
