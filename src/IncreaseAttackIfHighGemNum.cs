/// <summary>
/// In a round where at least numGem gems of the element were cleared, multiplies attack by
/// percent; otherwise by elsePercent when it is positive. The element is the caster's with
/// useCasterElement, else element (-1 counts every gem). With onlyFirstDetect, gems cleared after
/// new gems start falling do not count. The boost goes to the element's monsters, or to the whole
/// team with wholeTeam or no element.
/// </summary>
public class IncreaseAttackIfHighGemNum : IncreaseAttack
{
	readonly int _numGem;
	readonly bool _useCasterElement;
	readonly bool _onlyFirstDetect;
	readonly int _element;
	readonly bool _wholeTeam;
	readonly float _elsePercent;
	int _numEaten;
	bool _duringFirstDetect = true;

	public IncreaseAttackIfHighGemNum(int numGem, float percent, bool useCasterElement, bool onlyFirstDetect, int element, bool wholeTeam, float elsePercent) : base(percent)
	{
		_numGem = numGem;
		_useCasterElement = useCasterElement;
		_onlyFirstDetect = onlyFirstDetect;
		_element = element;
		_wholeTeam = wholeTeam;
		_elsePercent = elsePercent;
	}

	int TargetElement {
		get { return _useCasterElement ? _caster.mData.mElement : _element; }
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		base.Activate(caster);
		SkillInstance.eventCalledBeforeNewGemMoveDown += FirstGemMoveDownFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		base.DeActivate(caster);
		SkillInstance.eventCalledBeforeNewGemMoveDown -= FirstGemMoveDownFunc;
	}

	protected override void EatCombo(int numEaten, int element)
	{
		if ((_duringFirstDetect || !_onlyFirstDetect) && (TargetElement == -1 || element == TargetElement))
			_numEaten += numEaten;
	}

	void FirstGemMoveDownFunc()
	{
		_duringFirstDetect = false;
	}

	protected override void PerformPlayerAttackFunc()
	{
		float rate = _numEaten >= _numGem ? _percent : (_elsePercent > 0 ? _elsePercent : 1f);
		int element = TargetElement;
		MultiplyEach(p => _wholeTeam || element == -1 || p.mData.mElement == element ? rate : 1f);
		_numEaten = 0;
		_duringFirstDetect = true;
	}
}
