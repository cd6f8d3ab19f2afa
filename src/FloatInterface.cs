/// <summary>
/// A number read when it is needed, so a skill can take either a fixed value or one that depends
/// on the battle.
/// </summary>
public abstract class FloatInterface
{
	public abstract float Value { get; }

	public static implicit operator FloatInterface(float value)
	{
		return new FloatConst(value);
	}
}
