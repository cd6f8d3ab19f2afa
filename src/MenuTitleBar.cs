using System;
using UnityEngine;

/// <summary>
/// The shared title bar at the top of a view: its title, which scrolls the view's list back to the
/// top when tapped, and an optional list button on the right (for example the sort order).
/// </summary>
public class MenuTitleBar : MonoBehaviour
{
	public enum ButtonType { LIST }

	public TextMesh title_TM;
	public Button title_Btn;
	public Button list_Btn;
	public TextMesh listTitle_TM;

	Action _goTop;

	/// <summary>Sets the title and hides the list button; the bar shows on OnEnter.</summary>
	public void Setup(string title)
	{
		name = "MenuTitleBar";
		title_TM.text = title ?? string.Empty;
		title_Btn.onTap = () => { if (_goTop != null) _goTop(); };
		list_Btn.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	public void OnEnter() { gameObject.SetActive(true); }

	public void SetGoTopAction(Action goTop) { _goTop = goTop; }

	public void SetButtonTitle(string title) { listTitle_TM.text = title ?? string.Empty; }

	public void EnableButton(string title, ButtonType type, Action onTap)
	{
		SetButtonTitle(title);
		list_Btn.onTap = onTap;
		list_Btn.gameObject.SetActive(true);
	}
}
