using UnityEngine;

/// <summary>Small text animations of the menus. `enable` is off during battles.</summary>
public class PresetAnimation
{
	public static bool enable = true;

	/// <summary>Makes a label alternate between two texts every two seconds.</summary>
	public class TextToggle : MonoBehaviour
	{
		public const float INTERVAL = 2f;

		TextContent _label;
		string[] _texts;
		int _shown;

		public static void Start(TextContent label, string first, string second)
		{
			TextToggle toggle = label.GetComponent<TextToggle>() ?? label.gameObject.AddComponent<TextToggle>();
			toggle._label = label;
			toggle._texts = new[] { first, second };
			toggle._shown = 0;
			label.Text = first;
			toggle.CancelInvoke();
			toggle.InvokeRepeating("_Toggle", INTERVAL, INTERVAL);
		}

		void _Toggle()
		{
			if (!enable) return;
			_shown = 1 - _shown;
			_label.Text = _texts[_shown];
		}
	}
}
