/// <summary>
/// An outcome that acts on the team members picked by a PlayerMonsterGetType and its arguments.
/// </summary>
public abstract class PlayerMonsterSkillOutcome : SkillOutcome
{
	private readonly PlayerMonsterGetType _type;
	private readonly int[] _args;

	public PlayerMonsterInstance[] availablePlayerMonsterInstance;

	protected PlayerMonsterSkillOutcome(PlayerMonsterGetType type, int[] args)
	{
		_type = type;
		_args = args;
	}

	/// <summary>
	/// Picks the members now; SELF picks the caster.
	/// </summary>
	public void Set(PlayerMonsterInstance caster)
	{
		availablePlayerMonsterInstance = SkillInstance.GetPlayerMonstersByType(_type, _args, caster);
	}
}
