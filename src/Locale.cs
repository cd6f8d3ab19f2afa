using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts, read from Resources/Data/locale: lines KEY=text, where \n in the text is a
/// line break. A key the table lacks reads as the key itself.
/// </summary>
public class Locale
{
	static Dictionary<string, string> _table;

	static Dictionary<string, string> table
	{
		get
		{
			if (_table == null)
			{
				_table = new Dictionary<string, string>();
				TextAsset asset = Resources.Load<TextAsset>("Data/locale");
				foreach (string line in asset != null ? asset.text.Split('\n') : new string[0])
				{
					int i = line.IndexOf('=');
					if (i > 0)
					{
						_table[line.Substring(0, i).Trim()] = line.Substring(i + 1).TrimEnd('\r').Replace("\\n", "\n");
					}
				}
			}
			return _table;
		}
	}

	public static string Get(string key)
	{
		string text;
		return table.TryGetValue(key, out text) ? text : key;
	}

	/// <summary>
	/// parameters are name/value pairs, e.g. t("DIALOG_13", "@num", 5) puts 5 for @num.
	/// </summary>
	public static string t(string key, params object[] parameters)
	{
		string text = Get(key);
		for (int i = 0; i + 1 < parameters.Length; i += 2)
		{
			text = text.Replace(parameters[i].ToString(), parameters[i + 1] + string.Empty);
		}
		return text;
	}

	/// <summary>
	/// One takes key; other counts take pluralKey, else key_PLURAL when the table has it. @num is
	/// the count.
	/// </summary>
	public static string plural(long count, string key, string pluralKey = null)
	{
		if (count != 1)
		{
			key = !string.IsNullOrEmpty(pluralKey) ? pluralKey : table.ContainsKey(key + "_PLURAL") ? key + "_PLURAL" : key;
		}
		return t(key, "@num", count);
	}
}
