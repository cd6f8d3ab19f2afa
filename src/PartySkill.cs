/// <summary>
/// A skill of the whole party (PlayerData.partySkills, made by a PartySkillDelegate); no party
/// skill is defined in this version.
/// </summary>
public abstract class PartySkill
{
}
