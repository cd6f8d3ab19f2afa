/*
 * Holds fixed guide data for twelve rounds as public static arrays, one puzzle array and one arrow
 * array per round. None of them is readonly, so a write through any field changes that data for
 * the rest of the run.
 */
using UnityEngine;

public class Tencent_Puzzle_Guide
{
	/// <summary>
	/// Each puzzle array has 30 entries, written as rows of 12, 12 and 6, and uses only the values
	/// 1, 2, 3 and 6.
	/// </summary>
	public static int[] FirstRoundPuzzleGuide = {2, 1, 3, 2, 3, 1, 6, 2, 6, 1, 6, 3,
		3, 6, 2, 6, 1, 6, 6, 2, 6, 1, 6, 3,
		1, 3, 2, 3, 1, 2};
	
	public static int[] SecondRoundPuzzleGuide = {2, 6, 3, 1, 1, 2, 6, 2, 1, 6, 3, 1,
		2, 6, 6, 1, 3, 6, 6, 6, 1, 6, 6, 3,
		3, 3, 1, 6, 3, 6};
	
	public static int[] ThirdRoundPuzzleGuide = {2, 6, 3, 2, 1, 3, 1, 2, 6, 3, 6, 1,
		2, 6, 3, 1, 1, 6, 2, 6, 3, 1, 6, 1,
		1, 1, 3, 6, 3, 3};
	
	public static int [] FourthRoundPuzzleGuide = {1, 2, 1, 3, 2, 2, 2, 1, 2, 2, 1, 1,
		1, 1, 3, 1, 1, 3, 1, 6, 2, 1, 3, 1,
		2, 2, 6, 3, 6, 6};
	
	public static int [] FifthRoundPuzzleGuide = {6, 6, 1, 2, 1, 2, 6, 1, 6, 3, 1, 1,
		1, 6, 2, 3, 3, 6, 2, 1, 2, 6, 2, 2,
		2, 1, 1, 6, 2, 6};
	
	public static int [] SixRoundPuzzleGuide = {3, 6, 1, 1, 2, 6, 2, 3, 1, 3, 1, 3,
		6, 6, 2, 3, 1, 3, 2, 3, 2, 2, 3, 2,
		1, 1, 3, 3, 2, 3};
	
	public static int[] SevenRoundPuzzleGuide={6, 6, 3, 1, 2, 6, 6, 3, 3, 1, 3, 3,
		1, 1, 2, 3, 1, 1, 1, 3, 1, 3, 3, 6,
		2, 2, 3, 1, 2, 6};
	
	public static int[] EightRoundPuzzleGuide = {2, 6, 1, 6, 1, 3, 2, 3, 6, 2, 2, 3,
		3, 2, 1, 3, 1, 1, 2, 3, 1, 3, 6, 3,
		2, 3, 6, 2, 6, 3};
	
	public static int[] NineRoundPuzzleGuide = {3, 6, 1, 3, 1, 6, 6, 3, 3, 2, 2, 6,
		3, 2, 1, 3, 2, 2, 6, 1, 3, 1, 1, 2,
		6, 3, 2, 1, 1, 3};
	
	public static int[] TenRoundPuzzleGuide = {1, 6, 2, 6, 3, 2, 6, 1, 3, 2, 6, 6,
		1, 2, 2, 6, 3, 6, 2, 6, 1, 2, 3, 1,
		3, 2, 3, 2, 1, 2};
	
	public static int[] ElevenRoundPuzzleGuide = {3, 2, 6, 2, 6, 1, 1, 3, 2, 2, 1, 3,
		1, 1, 3, 1, 3, 1, 6, 1, 1, 3, 1, 2,
		6, 6, 1, 1, 2, 2};
	
	public static int[] TwelveRoundPuzzleGuide = {3, 2, 3, 6, 3, 2, 2, 1, 3, 2, 6, 2,
		1, 3, 1, 6, 3, 3, 3, 1, 2, 2, 1, 2,
		1, 1, 3, 1, 2, 1};
	
	/// <summary>
	/// Arrow arrays vary in length from 6 to 23 entries. All their values lie between 0 and 29, the
	/// index range of the 30-entry puzzle arrays. No value repeats within an array, and consecutive
	/// entries always differ by 1 or 6.
	/// </summary>
	public static int[] FirstRoundArrowGuide = {12,13,14,15,16,17};
	public static int[] SecondRoundArrowGuide = {6,7,13,14,15,21,22,23};
	public static int[] ThirdRoundArrowGuide = {6,7,8,9,10,11,17,23,22,21,27,26};
	public static int[] FourthRoundArrowGuide = {13,7,1,2,3,9,15,21,27,28,29,23,17};
	public static int[] FifthRoundArrowGuide = {24,25,19,20,14,15,9,10,4};
	public static int[] SixRoundArrowGuide = {7,13,19,20,14,15,9,10,16,22,28};
	public static int[] SevenRoundArrowGuide = {19,25,24,18,12,13,14,20,21,15,9};
	public static int[] EightRoundArrowGuide = {12,13,7,8,14,20,21,15,9,10,16,17};
	public static int[] NineRoundArrowGuide = {19,25,26,27,21,15,16,10};
	public static int[] TenRoundArrowGuide = {6,7,8,9,10,16,22,28,27,21,20,19,18};
	public static int[] ElevenRoundArrowGuide = {9,15,21,27,28,29,23,17,11,5,4,3,2,8,14,20,26,25,24,18,12,6,0};
	public static int[] TwelveRoundArrowGuide = {28,22,21,20,26,25,19,13,7,1,2,8,9,10,16,17};
}
