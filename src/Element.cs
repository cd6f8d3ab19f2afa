using UnityEngine;

/// <summary>
/// Battle element ids: 1 water, 2 fire, 3 wood, 4 light, 5 dark, 6 heart, 0 none. Water beats fire,
/// fire beats wood, wood beats water, and light and dark beat each other.
/// </summary>
public static class Element
{
	// The short names are the gem-tint names the player skills switch on: LIGHT is the pale blue
	// (water) gem and BOMB the yellow (light) one. ELEMENTS holds the same ids under element names.
	public const int LIGHT = 1;
	public const int FIRE = 2;
	public const int WOOD = 3;
	public const int BOMB = 4;
	public const int DARK = 5;
	public const int HEART = 6;
	// Ids run 0 to 6, so arrays indexed by element take this size.
	public const int NUM_ELEMENT = 7;
	public const int DRAGON_RACE = (int)RaceType.Dragon;

	public static class ELEMENTS
	{
		public const int WATER = 1;
		public const int FIRE = 2;
		public const int WIND = 3;
		public const int LIGHT = 4;
		public const int DARK = 5;
	}

	/// <summary>
	/// Card attributes as shown on frames and icons.
	/// </summary>
	public enum ID { NONE, WATER, FIRE, GRASS, LIGHT, DARK }

	public static Color[] ELEMENTCOLOR = {
		new Color(1f, 1f, 1f),
		new Color(0.3f, 0.6f, 1f),
		new Color(1f, 0.35f, 0.2f),
		new Color(0.4f, 0.9f, 0.3f),
		new Color(1f, 0.9f, 0.3f),
		new Color(0.7f, 0.3f, 0.9f),
		new Color(1f, 0.5f, 0.7f)
	};

	// betterThan[e] is the element that beats e; 0 where none does.
	static readonly int[] betterThan = { 0, 3, 1, 2, 5, 4, 0 };

	public static int GetBetterElement(int element)
	{
		return betterThan[element];
	}

	public static bool IsBetterThan(int attackElement, int defendElement)
	{
		return attackElement != 0 && (uint)defendElement < betterThan.Length && betterThan[defendElement] == attackElement;
	}

	/// <summary>
	/// Light and dark beat each other, so neither is worse than the other.
	/// </summary>
	public static bool IsWorseThan(int attackElement, int defendElement)
	{
		return IsBetterThan(defendElement, attackElement) && !IsBetterThan(attackElement, defendElement);
	}

	/// <summary>
	/// A favourable element deals 1.5 times the damage, an unfavourable one half.
	/// </summary>
	public static float CountElementEffectDamage(float damage, int attackElement, int defendElement)
	{
		if (IsBetterThan(attackElement, defendElement))
			return damage * 1.5f;
		if (IsWorseThan(attackElement, defendElement))
			return damage * 0.5f;
		return damage;
	}
}
