using System.Collections.Generic;

/// <summary>
/// A flag with a default value that skills turn the other way by key: it reads the opposite of
/// the default while any key holds it there, so each skill takes back only its own change.
/// </summary>
public class KeyedFlag
{
	readonly bool defaultValue;
	readonly List<object> keys = new List<object>();

	public KeyedFlag(bool defaultValue)
	{
		this.defaultValue = defaultValue;
	}

	public bool isTrue { get { return defaultValue != (keys.Count > 0); } }
	public bool isFalse { get { return !isTrue; } }

	public void SetTrue(object key) { Set(key, true); }
	public void SetFalse(object key) { Set(key, false); }

	void Set(object key, bool value)
	{
		keys.Remove(key);
		if (value != defaultValue)
			keys.Add(key);
	}

	public void Reset()
	{
		keys.Clear();
	}
}
