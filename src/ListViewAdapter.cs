using System;
using System.Collections.Generic;

/// <summary>The rows of a list: each row's data and the action its tap runs (none for rewards).</summary>
public class ListViewAdapter
{
	public readonly List<KeyValuePair<object, Action>> items = new List<KeyValuePair<object, Action>>();

	public void Add(ScrollMenuOptionBasic.Content content, Action onTap) { items.Add(new KeyValuePair<object, Action>(content, onTap)); }
	public void Add(PurchaseOption option, Action onTap) { items.Add(new KeyValuePair<object, Action>(option, onTap)); }
	public void Add(Reward reward) { items.Add(new KeyValuePair<object, Action>(reward, null)); }
}
