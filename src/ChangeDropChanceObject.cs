using System.Collections.Generic;

/// <summary>
/// A skill that changes which elements drop, by a column's drop table. Puzzle keeps one of these
/// as the list of active ones: a drop applies every active skill to a copy of the table, lowest
/// priority first, picks an element, then lets each skill undo its change, last first.
/// </summary>
public class ChangeDropChanceObject
{
	VoidDelegateRefIntArrayInt activate, deActivate;
	int priority;
	readonly List<ChangeDropChanceObject> skills = new List<ChangeDropChanceObject>();

	public ChangeDropChanceObject Add(VoidDelegateRefIntArrayInt activate, VoidDelegateRefIntArrayInt deActivate, int priority)
	{
		ChangeDropChanceObject skill = new ChangeDropChanceObject { activate = activate, deActivate = deActivate, priority = priority };
		int at = skills.FindLastIndex(s => s.priority <= priority) + 1;
		skills.Insert(at, skill);
		return skill;
	}

	public void Remove(ChangeDropChanceObject skill)
	{
		skills.Remove(skill);
	}

	public void Clear()
	{
		skills.Clear();
	}

	public int Pick(int[] table, int column)
	{
		int[] t = (int[])table.Clone();
		foreach (ChangeDropChanceObject s in skills)
			s.activate(ref t, column);
		int element = t[RandLib.Range(0, t.Length, 2)];
		for (int i = skills.Count - 1; i >= 0; i--)
			skills[i].deActivate(ref t, column);
		return element;
	}
}
