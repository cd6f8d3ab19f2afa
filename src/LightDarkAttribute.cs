/// <summary>
/// The enemy's element turns at the end of every round: light and dark in turn, starting with
/// dark when startDark. counter is the position in the cycle; DeActivate gives the original
/// element back.
/// </summary>
public class LightDarkAttribute : BossRuleEA
{
	readonly int[] _elements;

	public LightDarkAttribute(bool startDark) : this(new int[] { Element.ELEMENTS.LIGHT, Element.ELEMENTS.DARK })
	{
		counter = startDark ? 1 : 0;
	}

	protected LightDarkAttribute(int[] elements)
	{
		_elements = elements;
	}

	protected override void _Activate()
	{
		base._Activate();
		SetElement();
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		_enemyInstance.mData.mElement = _enemyInstance.mData.mOriElement;
	}

	void SetElement()
	{
		_enemyInstance.mData.mElement = _elements[counter % _elements.Length];
		_enemyInstance.ChangeElementAppearance(_enemyInstance.mData.mElement);
		SkillInstance.SkillChangeElementEvent(_enemyInstance, _enemyInstance.mData.mElement);
	}

	protected override void Round()
	{
		if (!Alive(_enemyInstance))
			return;
		counter = (counter + 1) % _elements.Length;
		SetElement();
	}

	public override void Load(int[] saveArray)
	{
		base.Load(saveArray);
		SetElement();
	}
}
