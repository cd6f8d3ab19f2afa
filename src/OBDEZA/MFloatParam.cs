/*
 * Holds a float in a mutable field, zero unless given.
 */
namespace OBDEZA
{
	public class MFloatParam
	{
		public float Value;

		public MFloatParam(float value = 0f)
		{
			Value = value;
		}
	}
}
