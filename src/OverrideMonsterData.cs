using System.Collections.Generic;

/// <summary>
/// Battle-only replacements for monsters' data, by monster id: the normal skills that take the
/// place of their own and those skills' cooldowns (either may be null).
/// </summary>
public static class OverrideMonsterData
{
	public class Entry
	{
		public NormalSkill[] normalSkills;
		public int[] activeSkillCD;
	}

	public static readonly Dictionary<int, Entry> entries = new Dictionary<int, Entry>();

	public static void Add(int monsterId, NormalSkill[] normalSkills = null, int[] activeSkillCD = null)
	{
		entries[monsterId] = new Entry { normalSkills = normalSkills, activeSkillCD = activeSkillCD };
	}

	public static void Clear()
	{
		entries.Clear();
	}
}
