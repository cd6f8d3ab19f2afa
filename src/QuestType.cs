/// <summary>The reward lists of the quest menu; the server is asked by the name.</summary>
public enum QuestType
{
	MISSION,
	PROMOTION,
	REWARD,
	VIP,
}
