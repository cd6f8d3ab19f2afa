/// <summary>
/// Reads the shared full-charge flags of the listed elements. With checkFullAttack it is valid only
/// if all of them are charged. Without it, any one charged element is enough. An empty list gives
/// true.
/// </summary>
public class SC_FullAttack : SkillConditionDuringComboRound
{
	private readonly int[] _element;

	private readonly bool _checkFullAttack;

	public SC_FullAttack(int[] element, bool checkFullAttack = true)
	{
		_element = element;
		_checkFullAttack = checkFullAttack;
	}

	protected override void _Activate()
	{
	}

	protected override void _DeActivate()
	{
	}

	public override bool IsValid()
	{
		bool result = true;
		for (int i = 0; i < _element.Length; i++)
		{
			result = Labyrinth.protectedData.fullCharge[_element[i]];
			if (!result && _checkFullAttack)
			{
				break;
			}
			if (result && !_checkFullAttack)
			{
				break;
			}
		}
		return result;
	}
}
