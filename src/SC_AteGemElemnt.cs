/// <summary>
/// Valid once at least num gems of the element were eaten this round: counted over all its combos,
/// or in its largest single combo with inOneCombo.
/// </summary>
public class SC_AteGemElemnt : SC_NumComboAte
{
	readonly int _element;
	readonly bool _inOneCombo;

	public SC_AteGemElemnt(int num, int element, bool onlyCountFirstDetect, bool inOneCombo) : base(num, onlyCountFirstDetect, false, false)
	{
		_element = element;
		_inOneCombo = inOneCombo;
	}

	protected override void Count(int numEaten, int element)
	{
		if (element != _element)
			return;
		_achievedNum = _inOneCombo ? UnityEngine.Mathf.Max(_achievedNum, numEaten) : _achievedNum + numEaten;
	}
}
