/// <summary>
/// Multiplies the attack of one race's team monsters while at most maxOtherRace team monsters are
/// of another race; with 0 the whole team must be of the race.
/// </summary>
public class IncreaseAttackAccordingToRaceNum : IncreaseAttack
{
	readonly int _race;
	readonly int _maxOtherRace;

	public IncreaseAttackAccordingToRaceNum(float percent, int race, int maxOtherRace) : base(percent)
	{
		_race = race;
		_maxOtherRace = maxOtherRace;
	}

	protected override void PerformPlayerAttackFunc()
	{
		int others = Labyrinth.LevelPlayerMonster.Count - SkillInstance.GetPlayerMonstersByRace(new int[] { _race }).Length;
		if (others <= _maxOtherRace)
			SkillInstance.MultiplyPlayerRaceDamageBeforeAttack(_percent, _caster, _race);
	}
}
