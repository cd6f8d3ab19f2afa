using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects a dialog's title, message, sub views and buttons; Show opens it as a PopUpDialog in the
/// dialog layer, replacing the dialog shown before. A tapped button closes the dialog (unless added
/// with shouldHide false) and then runs its action.
/// </summary>
public class DialogBuilder
{
	public bool AlignCenter;
	public float fontScale_title = 1f;
	public float lineSpacing_message = 1f;

	internal string title, message;
	internal bool scrollMessage;
	internal readonly List<GameObject> subViews = new List<GameObject>();
	internal readonly List<DialogBuilderButton> buttons = new List<DialogBuilderButton>();

	public void SetTitle(string text) { title = text; }

	public void SetMessage(string text)
	{
		message = text;
		scrollMessage = false;
	}

	/// <summary>A message long enough to need scrolling; parsed turns written "\n" into line breaks.</summary>
	public void SetScrollText(string text, bool parsed)
	{
		message = parsed ? Parse(text) : text;
		scrollMessage = true;
	}

	public void AddSubView(GameObject view) { subViews.Add(view); }

	/// <summary>Sub views are stacked from the top down in the order they are added.</summary>
	public void AddLinearSubView_V(GameObject view) { AddSubView(view); }

	/// <summary>
	/// shouldHide closes the dialog when the button is tapped. CD is the seconds the button stays
	/// blocked after a tap; isCounting with counter starts it blocked for counter seconds.
	/// isBlocked starts it blocked; a one-shot button blocks itself after its first tap.
	/// </summary>
	public void AddButton(string label, Action action, bool isLighten = false, bool shouldHide = true, float CD = 0f, bool isCounting = false, int counter = 0, bool isBlocked = false, bool isOneShot = false)
	{
		buttons.Add(new DialogBuilderButton {
			label = label, action = action, isLighten = isLighten, shouldHide = shouldHide, CD = CD,
			isCounting = isCounting && counter > 0, counter = counter, isBlocked = isBlocked, isOneShot = isOneShot,
			alternativeButtonName = string.Empty
		});
	}

	/// <summary>A button that can be used once; afterwards it shows usedLabel and is blocked.</summary>
	public void AddOneShotButton(string label, string usedLabel, Action action, bool isLighten, bool shouldHide)
	{
		AddButton(label, action, isLighten, shouldHide, 0f, false, 0, false, true);
		DialogBuilderButton button = buttons[buttons.Count - 1];
		button.alternativeButtonName = usedLabel;
		buttons[buttons.Count - 1] = button;
	}

	public void Show(bool parsed = true) { PopUpDialog.Open(this, parsed, DialogType.NORMAL, false); }

	public void Show(DialogType type) { PopUpDialog.Open(this, true, type, false); }

	/// <summary>Closes the dialog on screen.</summary>
	public static void Hide() { PopUpDialog.CloseCurrent(); }

	internal static string Parse(string text) { return text == null ? null : text.Replace("\\n", "\n"); }
}
