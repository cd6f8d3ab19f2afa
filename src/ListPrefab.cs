using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scrolling container of a ListView: one row per adapter item, built from a row template,
/// stacked downwards. The scroll offset is reported to the view so it can be restored next time.
/// </summary>
public class ListPrefab : MonoBehaviour
{
	public const float ROW_HEIGHT = 110f;
	// The first row's middle, below the title bar (view coordinates from the top left).
	const float TOP = 150f;

	ListView _view;
	Action<float> _onScroll;
	readonly List<ScrollMenuOption> _rows = new List<ScrollMenuOption>();

	public float position { get; private set; }

	public static ListPrefab Create(Transform parent, Action<float> onScroll)
	{
		var go = new GameObject("ListPrefab");
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		ListPrefab list = go.AddComponent<ListPrefab>();
		list._view = parent.GetComponent<ListView>();
		list._onScroll = onScroll;
		return list;
	}

	public void Setup(ListViewAdapter adapter, GameObject template, float storedPosition)
	{
		foreach (ScrollMenuOption row in _rows) Destroy(row.gameObject);
		_rows.Clear();
		foreach (KeyValuePair<object, Action> item in adapter.items) {
			ScrollMenuOption row = ((GameObject)Instantiate(template)).GetComponent<ScrollMenuOption>();
			row.name = "ListItem" + _rows.Count;
			row.transform.parent = transform;
			row.transform.localPosition = new Vector3(320, -TOP - ROW_HEIGHT * _rows.Count, 0);
			row.Init(item.Key);
			KeyValuePair<object, Action> entry = item;
			row.onTap = () => {
				if (entry.Value != null) entry.Value();
				if (_view != null) _view.OnItemTapped(entry.Key, row);
			};
			_rows.Add(row);
		}
		ScrollTo(storedPosition);
	}

	/// <summary>Moves the rows up by the offset, kept between the top and the last row.</summary>
	public void ScrollTo(float offset)
	{
		position = Mathf.Clamp(offset, 0, Mathf.Max(0, ROW_HEIGHT * (_rows.Count - 1)));
		transform.localPosition = new Vector3(transform.localPosition.x, position, transform.localPosition.z);
		if (_onScroll != null) _onScroll(position);
	}
}
