/// <summary>What a claim-all of the reward list collects.</summary>
public enum ClaimRewardAllType
{
	COIN,
	DIAMOND,
}
