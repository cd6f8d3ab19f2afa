/// <summary>
/// A leader skill slot that changes nothing in battle. Unlike a null entry it still counts as a
/// skill for ConflictHandler and the group checks, with groupId Default.
/// </summary>
public class EmptyPassiveSkill : PassiveSkill2
{
	public override void Activate(PlayerMonsterInstance caster)
	{
		// Nothing to switch on, so DeActivate keeps the base class's empty default.
	}
}
