/// <summary>
/// For numOfTurn rounds, the monsters of the races attack extraTimes more times each attack.
/// </summary>
public class ExtraAttackAS : IncreaseSelfDamageAS
{
	readonly int[] _races;

	public ExtraAttackAS(IconIndex iconIndex, int numOfTurn, int extraTimes, int id, SkillOutcome skillOutcome, int[] races) : base(1f + extraTimes, numOfTurn, id)
	{
		_iconIndex = iconIndex;
		_skillOutcome = skillOutcome;
		_races = races;
		_grouping = 268;
	}

	public override int[] Members(PlayerMonsterInstance caster)
	{
		return Members(PlayerMonsterGetType.BASE_ON_RACE, _races, caster);
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new ExtraAttackStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
