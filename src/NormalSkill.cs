/*
 * Holds a normal skill's cooldown range and level cap, deriving the current cooldown and level
 * text from the mutable level field.
 */
using UnityEngine;

public class NormalSkill
{
	public int skillId;

	public int maxLevel;

	public int minCoolDown;

	public int maxCoolDown;

	public int level = 1;

	public string name
	{
		get
		{
			return Locale.t("NORMAL_" + skillId);
		}
	}

	public string description
	{
		get
		{
			return Locale.t("NORMAL_DESC_" + skillId);
		}
	}

	public string levelString
	{
		get
		{
			// Shows the number while level is below maxLevel, and the LABEL_67 text once level
			// reaches it.
			return (level < maxLevel) ? level.ToString() : Locale.t("LABEL_67");
		}
	}

	public int cooldown
	{
		get
		{
			// Cooldown falls by one per level from maxCoolDown, clamped at minCoolDown. With max
			// 10 and min 5, level 1 gives 10, level 4 gives 7 and level 8 gives 5.
			return Mathf.Max(maxCoolDown + 1 - level, minCoolDown);
		}
	}

	public int initialCoolDown
	{
		get
		{
			return cooldown;
		}
	}

	public NormalSkill(int skill_id)
	{
		// Looked up by list position; an index past the end leaves every field 0.
		if (Game.database.normalSkills.Count > skill_id)
		{
			skillId = Game.database.normalSkills[skill_id].skillId;
			minCoolDown = Game.database.normalSkills[skill_id].minCoolDown;
			maxCoolDown = Game.database.normalSkills[skill_id].maxCoolDown;
			maxLevel = Game.database.normalSkills[skill_id].maxLevel;
		}
		else
		{
			skillId = 0;
			maxLevel = 0;
			minCoolDown = 0;
			maxCoolDown = 0;
		}
	}

	public NormalSkill(GameJSON.NormalSkill data)
	{
		skillId = data.normalSkillId;
		minCoolDown = data.minCoolDown;
		maxCoolDown = data.maxCoolDown;
		maxLevel = data.maxLevel;
	}

	public NormalSkill(string[] data)
	{
		skillId = int.Parse(data[0]);
		minCoolDown = int.Parse(data[1]);
		maxCoolDown = int.Parse(data[2]);
		maxLevel = int.Parse(data[3]);
	}

	public string GetGameplayDescription(int overrideNum = -1)
	{
		if (overrideNum != -1)
		{
			return Locale.t("NORMAL_GAMEPLAY_" + skillId, "@num", overrideNum);
		}
		return Locale.t("NORMAL_DESC_" + skillId);
	}
}
