/// <summary>
/// What changed gems on the board, as the effect type Puzzle.SkillChangeElement passes on.
/// </summary>
public static class EffectManager
{
	public enum EffectType3
	{
		// An enemy turned the gems: they are dropped anew, and icons on them do not survive.
		Enemy_WeightedElementAndChangeDownGem = 32
	}
}
