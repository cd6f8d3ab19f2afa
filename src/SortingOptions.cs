using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pop-up list of options (sort orders, or claim-all choices) in the dialog layer. Setup gives the
/// options, Prompt shows them, tapping one dismisses the list and runs it.
/// </summary>
public class SortingOptions
{
	public class Option
	{
		public string title;
		public Action action;
		/// <summary>Extra space above the option.</summary>
		public float padding;

		public Option(string title, Action action, float padding)
		{
			this.title = title;
			this.action = action;
			this.padding = padding;
		}
	}

	public const float ROW_HEIGHT = 90f;

	public static bool isShown { get { return _list != null && _list.activeSelf; } }

	static List<Option> _options = new List<Option>();
	static GameObject _list;

	public static void Setup(List<Option> options)
	{
		DestoryList();
		_options = options;
	}

	/// <summary>Shows the options; withCancel adds a last row that only closes the list.</summary>
	public static void Prompt(bool withCancel)
	{
		DestoryList();
		_list = new GameObject("SortingOptions");
		_list.transform.parent = MenuLayer.dialogLayer_T;
		_list.transform.localPosition = new Vector3(320, -300, -150);
		float y = 0;
		var rows = new List<Option>(_options);
		if (withCancel) rows.Add(new Option(Locale.t("LABEL_CANCEL"), null, 0f));
		for (int i = 0; i < rows.Count; i++) {
			Option option = rows[i];
			y -= option.padding;
			var row = new GameObject("SortOption" + i);
			row.transform.parent = _list.transform;
			row.transform.localPosition = new Vector3(0, y, 0);
			row.AddComponent<BoxCollider>().size = new Vector3(400, ROW_HEIGHT, 1);
			SingleButton_Prefab button = row.AddComponent<SingleButton_Prefab>();
			button.title_TM = row.AddComponent<TextMesh>();
			button.title_TM.text = option.title;
			button.onTap = () => { Dismiss(option.action); };
			y -= ROW_HEIGHT;
		}
	}

	/// <summary>Hides the list, then runs onDismissed.</summary>
	public static void Dismiss(Action onDismissed)
	{
		if (_list != null) _list.SetActive(false);
		if (onDismissed != null) onDismissed();
	}

	public static void DestoryList()
	{
		if (_list != null) UnityEngine.Object.Destroy(_list);
		_list = null;
	}
}
