/// <summary>
/// For numOfTurn rounds, the caster's attack is multiplied by rate. The other attack-raising
/// status skills build on it by choosing other members, rates and conditions.
/// </summary>
public class IncreaseSelfDamageAS : PlayerStatusActiveSkill
{
	protected readonly float _rate;
	public IconIndex _iconIndex = IconIndex.ICON027;
	/// <summary>
	/// Extra outcome kept on while the status lasts, or null.
	/// </summary>
	public SkillOutcome _skillOutcome;

	public IncreaseSelfDamageAS(float rate, int numOfTurn, int id)
	{
		_rate = rate;
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 262;
	}

	/// <summary>
	/// LevelPlayerMonster indices of the members whose attack is raised, asked at each attack.
	/// </summary>
	public virtual int[] Members(PlayerMonsterInstance caster)
	{
		return new int[] { caster.arrayIndex };
	}

	/// <summary>
	/// The multiplier for this attack; 1 leaves the attack alone.
	/// </summary>
	public virtual float Rate()
	{
		return _rate;
	}

	public static int[] Members(PlayerMonsterGetType type, int[] args, PlayerMonsterInstance caster)
	{
		return System.Array.ConvertAll(SkillInstance.GetPlayerMonstersByType(type, args, caster), member => member.arrayIndex);
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(NewStatus(playerMonsterInstance), true);
	}

	protected virtual PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new IncreaseSelfDamageASStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
