/// <summary>
/// As DamageWithFixedComboA; with keepUntilMatched the asked combo count changes only after a
/// round that matched it.
/// </summary>
public class DamageWithFixedComboV2A : DamageWithFixedComboA
{
	readonly bool _keepUntilMatched;

	public DamageWithFixedComboV2A(int minCombo, int maxCombo, float twoBelow, float oneBelow, float exact, float oneAbove, float twoAbove, bool judgeSkills, bool keepUntilMatched)
		: base(minCombo, maxCombo, twoBelow, oneBelow, exact, oneAbove, twoAbove, judgeSkills)
	{
		_keepUntilMatched = keepUntilMatched;
	}

	protected override void Round()
	{
		if (!_keepUntilMatched || Matched)
			NewTarget();
	}
}
