public static class SkillConditionConstant
{
	// SkillCondition.type of the turn-count conditions that ChargeLeaderSkill can charge
	public const int NUM_TURN_PASSED = 1;
}
