/// <summary>
/// Only active skills used outside the puzzle round damage this enemy.
/// </summary>
public class OnlyInstantSkillCanDamage_EA : BossRuleEA
{
	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return !Puzzle.duringPuzzleRound && AttackType.IsActiveSkillDamage(attackType);
	}
}
