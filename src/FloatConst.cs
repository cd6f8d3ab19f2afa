/// <summary>
/// A fixed number; a plain float given as a FloatInterface becomes one.
/// </summary>
public class FloatConst : FloatInterface
{
	readonly float _value;

	public FloatConst(float value)
	{
		_value = value;
	}

	public override float Value {
		get { return _value; }
	}
}
