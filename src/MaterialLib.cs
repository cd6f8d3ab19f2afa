using System;
using UnityEngine;

/// <summary>
/// The battle's shared materials, loaded on first use (Reset lets the next battle load them
/// afresh), and where shadows and level-1 gems sit on their atlases.
/// </summary>
public static class MaterialLib
{
	/// <summary>
	/// A shadow's rectangle on the game-play atlas, in x.
	/// </summary>
	public struct ShadowUV
	{
		public Float4 x;
	}

	private static Material _gamePlayMat, _gamePlayMatWithColor, _puzzleMat, _shadowMatWithColor;

	public static Material gamePlayMat { get { return Load(ref _gamePlayMat, "gamePlayMat"); } }
	public static Material gamePlayMatWithColor { get { return Load(ref _gamePlayMatWithColor, "gamePlayMatWithColor"); } }
	public static Material puzzleMat { get { return Load(ref _puzzleMat, "puzzleMat"); } }
	public static Material shadowMatWithColor { get { return Load(ref _shadowMatWithColor, "shadowMatWithColor"); } }

	/// <summary>
	/// Shadow sizes by shadowType - 1, as shares of the 640 by 960 card view.
	/// </summary>
	public static float[] shadowWidth = { 0.25f, 0.375f, 0.5f };
	public static float[] shadowHeight = { 0.03f, 0.045f, 0.06f };

	/// <summary>
	/// In battle, monsters and their shadows are drawn at 75/85 of their card-view size.
	/// </summary>
	public static float[] shadowWidthGamePlay = Array.ConvertAll(shadowWidth, w => w * 75 / 85);
	public static float[] shadowHeightGamePlay = Array.ConvertAll(shadowHeight, h => h * 75 / 85);

	public static ShadowUV[] shadowUV = new ShadowUV[3];
	public static Float4[] lv1GemUV = new Float4[9];

	static MaterialLib()
	{
		// The shadows lie side by side, a quarter wide, along the bottom eighth of the game-play
		// atlas.
		for (int i = 0; i < shadowUV.Length; i++)
			shadowUV[i].x = new Float4(i * 0.25f, 0, 0.25f, 0.125f);
		// Level-1 gem pictures by id (8 is the bomb), in rows of four from the puzzle atlas's
		// top-left.
		for (int i = 0; i < lv1GemUV.Length; i++)
			lv1GemUV[i] = new Float4(i % 4 * 0.25f, 0.75f - i / 4 * 0.25f, 0.25f, 0.25f);
	}

	public static void Reset()
	{
		_gamePlayMat = _gamePlayMatWithColor = _puzzleMat = _shadowMatWithColor = null;
	}

	private static Material Load(ref Material material, string name)
	{
		if (material == null)
			material = Resources.Load("Materials/" + name, typeof(Material)) as Material;
		return material;
	}
}
