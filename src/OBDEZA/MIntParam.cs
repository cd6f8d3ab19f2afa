/*
 * Holds an int in a mutable field, zero unless given.
 */
namespace OBDEZA
{
	public class MIntParam
	{
		public int Value;

		public MIntParam(int value = 0)
		{
			Value = value;
		}
	}
}
