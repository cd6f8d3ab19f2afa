/// <summary>
/// The first drop of every round brings at least num gems of the element: enhanced ones when lv2 is
/// set, plain ones otherwise.
/// </summary>
public class MustDropLv2GemV2 : PassiveSkill2
{
	readonly int _num;
	readonly int _element;
	readonly bool _lv2;
	bool _droppedThisRound;

	public MustDropLv2GemV2(int num, int element, bool lv2)
	{
		_num = num;
		_element = element;
		_lv2 = lv2;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		SkillInstance.startDropGemEvent += StartDropGemFunc;
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		SkillInstance.startDropGemEvent -= StartDropGemFunc;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
	}

	void StartDropGemFunc()
	{
		if (_droppedThisRound)
			return;
		_droppedThisRound = true;
		// The puzzle counts these down as the gems drop, so the count is topped up, not added to.
		protectedIntArray mustDropNum = _lv2 ? Puzzle.protectedData.mustDropNumOfLv2 : Puzzle.protectedData.mustDropNumOfLv1;
		if (mustDropNum[_element] < _num)
			mustDropNum[_element] = _num;
	}

	void EndWholeRoundFunc()
	{
		_droppedThisRound = false;
	}
}
