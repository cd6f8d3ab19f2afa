using System.Collections.Generic;

/// <summary>
/// A base value changed by entries that each belong to an owner (the skill that made them), so
/// an owner can take back exactly its own changes. Value is base times every multiplier plus
/// every addition; an absolute entry overrides all of it, the highest priority winning and the
/// latest among equals.
/// </summary>
public class ManagedFloat
{
	const int ADD = 0, MULTIPLY = 1, ABSOLUTE = 2;

	class Entry
	{
		public int kind;
		public float value;
		public int priority;
		public object owner;
	}

	float baseValue;
	readonly List<Entry> entries = new List<Entry>();

	public ManagedFloat(float baseValue)
	{
		this.baseValue = baseValue;
	}

	/// <summary>
	/// Sets a new base value and drops every entry.
	/// </summary>
	public void ReInit(float baseValue)
	{
		this.baseValue = baseValue;
		entries.Clear();
	}

	public float Value {
		get {
			float product = 1f, sum = 0f;
			Entry absolute = null;
			foreach (Entry e in entries) {
				if (e.kind == ADD)
					sum += e.value;
				else if (e.kind == MULTIPLY)
					product *= e.value;
				else if (absolute == null || e.priority >= absolute.priority)
					absolute = e;
			}
			return absolute != null ? absolute.value : baseValue * product + sum;
		}
	}

	public void Add(float value, object owner)
	{
		entries.Add(new Entry { kind = ADD, value = value, owner = owner });
	}

	public void Multiply(float value, object owner)
	{
		entries.Add(new Entry { kind = MULTIPLY, value = value, owner = owner });
	}

	public void SetAbs(float value, int priority, object owner)
	{
		entries.Add(new Entry { kind = ABSOLUTE, value = value, priority = priority, owner = owner });
	}

	/// <summary>
	/// Removes every entry of this owner.
	/// </summary>
	public void Remove(object owner)
	{
		entries.RemoveAll(e => e.owner == owner);
	}
}
