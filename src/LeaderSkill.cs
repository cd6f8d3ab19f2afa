/// <summary>
/// Holds a leader skill id and resolves its localized name and description.
/// </summary>
public class LeaderSkill
{
	public int skillId;

	public string name
	{
		get
		{
			return Locale.t("LEADER_" + skillId);
		}
	}

	public string description
	{
		get
		{
			return Locale.t("LEADER_DESC_" + skillId);
		}
	}

	public LeaderSkill(int skill_id)
	{
		skillId = skill_id;
	}
}
