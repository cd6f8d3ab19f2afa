/// <summary>
/// Every drop must include num gems of the element: enhanced ones when lv2 is set, plain ones
/// otherwise. Counts of several skills add up.
/// </summary>
public class MustDropLv2GemV2 : PassiveSkill2
{
	readonly int _num;
	readonly int _element;
	readonly bool _lv2;

	public MustDropLv2GemV2(int num, int element, bool lv2)
	{
		_num = num;
		_element = element;
		_lv2 = lv2;
	}

	protectedIntArray MustDropNum {
		get { return _lv2 ? Puzzle.protectedData.mustDropNumOfLv2 : Puzzle.protectedData.mustDropNumOfLv1; }
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		MustDropNum[_element] += _num;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		MustDropNum[_element] -= _num;
	}
}
