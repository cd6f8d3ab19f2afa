/*
 * Static helpers that swap two variables in place and convert a float array to ints.
 */
using UnityEngine;

public class UtilLib {
	public static void Swap<E> (ref E itemA, ref E itemB) {
		E temp = itemA;
        itemA = itemB;
        itemB = temp;
	}
	public static int[] Parse (float[] inputFloatArray) {
		int[] output = new int[inputFloatArray.Length];
		for (int idx = 0; idx < inputFloatArray.Length; idx++) {
			// The cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
			output[idx] = (int)inputFloatArray[idx];
		}
		return output;
	}
}
