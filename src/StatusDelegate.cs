/*
 * Declares a delegate type that builds a Status from an int array and a counter passed by
 * reference.
 */
using UnityEngine;


public delegate Status StatusDelegate(int[] saveArray, ref int saveArrayCounter);	
