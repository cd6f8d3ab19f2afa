/*
 * Declares a parameterless delegate type that returns a bool.
 */
using UnityEngine;

public delegate bool BoolDelegate();
