/*
 * Names the consecutive integer indices 0 through 28 as constants in the nested MultiPlaylIcon
 * class, so callers use names instead of raw numbers.
 */
using UnityEngine;

public static class Tex
{
	public class MultiPlaylIcon
	{
		public const int	barBorder	= 0;
		public const int	dead		= 1;
		public const int	flag		= 2;
		public const int	hpBarBorder	= 3;
		public const int	hpBarInner	= 4;
		public const int	lotteryBack	= 5;
		public const int	lotteryFront= 6;
		public const int	multiPlayerFront	= 7;
		public const int	processLogo	= 8;
		public const int	skill0		= 9;
		public const int	skill1		= 10;
		/// <summary>
		/// Values follow the ordinal string order of the names, so skill10 to skill17 fall between
		/// skill1 and skill2; a name's digits are not its offset from skill0.
		/// </summary>
		public const int	skill10		= 11;
		public const int	skill11		= 12;
		public const int	skill12		= 13;
		public const int	skill13		= 14;
		public const int	skill14		= 15;
		public const int	skill15		= 16;
		public const int	skill16		= 17;
		public const int	skill17		= 18;
		public const int	skill2		= 19;
		public const int	skill3		= 20;
		public const int	skill4		= 21;
		public const int	skill5		= 22;
		public const int	skill6		= 23;
		public const int	skill7		= 24;
		public const int	skill8		= 25;
		public const int	skill9		= 26;
		public const int	textBackground	= 27;
		public const int	win		= 28;
	}
}
