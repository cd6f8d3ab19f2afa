/// <summary>
/// Status groupings kept clear of the literal group numbers the skill tables use.
/// </summary>
public enum StatusGrouping
{
	HEART1 = 100
}
