using System;
using System.Collections.Generic;

/// <summary>
/// Keeps attribute changes that read each other's results applied in a fixed order, lowest order
/// first (equal orders in arrival order). Adding or removing one undoes all of them, last first,
/// and applies the rest again in order.
/// </summary>
public class ManagedActivation
{
	class Entry
	{
		public Action activate;
		public Action deActivate;
		public int order;
		public object owner;
	}

	readonly List<Entry> entries = new List<Entry>();

	public void Activate(Action activate, Action deActivate, int order, object owner)
	{
		UndoAll();
		int index = entries.FindLastIndex(e => e.order <= order) + 1;
		entries.Insert(index, new Entry { activate = activate, deActivate = deActivate, order = order, owner = owner });
		RedoAll();
	}

	public void DeActivate(object owner)
	{
		UndoAll();
		entries.RemoveAll(e => e.owner == owner);
		RedoAll();
	}

	/// <summary>
	/// Forgets every entry without undoing it, for a new battle.
	/// </summary>
	public void Reset()
	{
		entries.Clear();
	}

	void UndoAll()
	{
		for (int i = entries.Count - 1; i >= 0; i--)
			entries[i].deActivate();
	}

	void RedoAll()
	{
		foreach (Entry e in entries)
			e.activate();
	}
}
