public static class StatusGroup
{
	// Grouping of player statuses that keep on/off drop skills from being turned on
	public const int PreventOn = 101;
}
