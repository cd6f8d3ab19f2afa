/*
 * Describes a combined skill entry. The string-row constructor parses one table row, while the int
 * constructor copies an already-loaded entry from Game.database by list position. normalSkill
 * exposes the first skill of the combination, or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class CombineNormalSkill
{
	public enum Type
	{
		NONE,
		SPECIFIC,
		MULTIPLE,
		SPECIFIC_LEADER
	}

	public int skillId;

	public List<int> typeValue = new List<int>();

	public Type type;

	public int baseMonsterId;

	public List<NormalSkill> normalSkills = new List<NormalSkill>();

	public int minLevel;

	public NormalSkill normalSkill
	{
		get
		{
			if (normalSkills == null || normalSkills.Count == 0)
			{
				return null;
			}
			return normalSkills[0];
		}
	}

	/// <summary>
	/// Copies by list position. An index past the end leaves every field at its default. An index
	/// in range makes both lists the database entry's own List objects.
	/// </summary>
	public CombineNormalSkill(int skill_id)
	{
		if (Game.database.combineNormalSkills.Count > skill_id)
		{
			skillId = Game.database.combineNormalSkills[skill_id].skillId;
			minLevel = Game.database.combineNormalSkills[skill_id].minLevel;
			baseMonsterId = Game.database.combineNormalSkills[skill_id].baseMonsterId;
			type = Game.database.combineNormalSkills[skill_id].type;
			typeValue = Game.database.combineNormalSkills[skill_id].typeValue;
			normalSkills = Game.database.combineNormalSkills[skill_id].normalSkills;
		}
	}

	public CombineNormalSkill(string[] data)
	{
		skillId = int.Parse(data[0]);
		baseMonsterId = int.Parse(data[1]);
		minLevel = int.Parse(data[2]);
		type = (Type)(int)Enum.Parse(typeof(Type), data[3].ToUpper());
		typeValue = data[4].Split(',').Select((string x) => int.Parse(x)).ToList();
		normalSkills = data[5].Split(',').Select((string x) => new NormalSkill(int.Parse(x))).ToList();
	}
}
