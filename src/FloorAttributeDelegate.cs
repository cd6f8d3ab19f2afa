/*
 * Declares a delegate type that takes one int and returns a FloorAttribute.
 */
using UnityEngine;

public delegate FloorAttribute FloorAttributeDelegate(int arg);
