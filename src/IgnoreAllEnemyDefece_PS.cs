/// <summary>
/// The team's attacks ignore every enemy's defence while the skill is on.
/// </summary>
public class IgnoreAllEnemyDefece_PS : GenericPS
{
	public IgnoreAllEnemyDefece_PS() : base(new SO_IgnoreEnemeyDefence())
	{
	}
}
