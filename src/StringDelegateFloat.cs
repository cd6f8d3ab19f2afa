/*
 * Declares a delegate type that maps one float to a string.
 */
using UnityEngine;

public delegate string StringDelegateFloat(float inVal);
