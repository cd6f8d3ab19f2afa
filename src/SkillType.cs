public static class SkillType
{
	// ActiveSkill.activeSkillType of on/off skills
	public const int ActiveOnOff = 1;
}
