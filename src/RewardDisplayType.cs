/// <summary>Which rewards the reward list shows: all, or only the diamond rewards.</summary>
public enum RewardDisplayType
{
	BASIC,
	DIAMOND_REWARD,
}
