/*
 * Holds shared colours; transparent is white with zero alpha.
 */
using UnityEngine;

public static class ColorLib
{
	public static readonly Color transparent = new Color(1f, 1f, 1f, 0f);
}
