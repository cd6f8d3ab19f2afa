/*
 * Open dialogs are kept in one static list, in the order they opened. Open drops destroyed entries
 * and closes the newest non-top dialog unless the new one is top. It then fills a fresh prefab,
 * appends it and refreshes the shared view state. Close removes the dialog and refreshes the same
 * way. Each button's state is held in _buttons, which _Tap and Update change and then redraw with
 * _ShowButton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A dialog on screen, built by DialogBuilder (or TopDialogBuilder, whose dialogs stay above and
/// leave the dialog below open). While any is open, ViewController.dialogBlock holds and the back
/// key presses the last button of the newest one.
/// </summary>
public class PopUpDialog : MonoBehaviour
{
	public const string PREFAB = "Dialog/PopUpDialog";

	public TextMesh title_TM;
	public TextMesh message_TM;
	public Transform subView_T;
	public Transform buttons_T;
	public SingleButton_Prefab buttonTemplate;

	DialogBuilderButton[] _buttons = new DialogBuilderButton[0];
	SingleButton_Prefab[] _buttonObjects = new SingleButton_Prefab[0];
	bool _top;
	float _tick;

	static readonly List<PopUpDialog> _shown = new List<PopUpDialog>();

	internal static PopUpDialog Open(DialogBuilder builder, bool parsed, DialogType type, bool top)
	{
		_shown.RemoveAll(d => d == null);
		if (!top) CloseCurrent();
		PopUpDialog dialog = ((GameObject)Instantiate(Resources.Load(PREFAB))).GetComponent<PopUpDialog>();
		dialog.name = top ? "TopDialog" : "PopUpDialog";
		dialog.transform.parent = MenuLayer.dialogLayer_T;
		// Top dialogs get their own depth, -200 against -100. Story dialogs sit 300 units lower.
		dialog.transform.localPosition = new Vector3(320, type == DialogType.STORY ? -780 : -480, top ? -200 : -100);
		dialog._top = top;
		dialog._Fill(builder, parsed);
		_shown.Add(dialog);
		_Refresh();
		return dialog;
	}

	internal static void CloseCurrent()
	{
		// Top dialogs are skipped, so only the newest ordinary dialog is ever closed here or
		// relabelled below.
		PopUpDialog current = _shown.LastOrDefault(d => d != null && !d._top);
		if (current != null) current.Close();
	}

	/// <summary>Relabels a button of the dialog on screen and blocks or frees it.</summary>
	public static void ModifyButton(int index, bool block, string label)
	{
		PopUpDialog current = _shown.LastOrDefault(d => d != null && !d._top);
		if (current == null || index >= current._buttons.Length) return;
		current._buttons[index].isBlocked = block;
		current._buttons[index].label = label;
		current._ShowButton(index);
	}

	public void Close()
	{
		_shown.Remove(this);
		Destroy(gameObject);
		_Refresh();
	}

	static void _Refresh()
	{
		// The back key goes to the newest dialog of either kind. With none open, the handler is
		// cleared and the block lifts.
		PopUpDialog last = _shown.LastOrDefault(d => d != null);
		ViewController.dialogBlock = last != null;
		ViewController.SetDialogBackPress(last != null ? (Action)last._Back : null);
	}

	void _Fill(DialogBuilder builder, bool parsed)
	{
		title_TM.text = (parsed ? DialogBuilder.Parse(builder.title) : builder.title) ?? string.Empty;
		title_TM.characterSize *= builder.fontScale_title;
		message_TM.lineSpacing = builder.lineSpacing_message;
		message_TM.alignment = builder.AlignCenter ? TextAlignment.Center : TextAlignment.Left;
		string message = (parsed ? DialogBuilder.Parse(builder.message) : builder.message) ?? string.Empty;
		// A scrolling message takes the text itself, and the label is left empty so the text is
		// not shown twice.
		if (builder.scrollMessage) {
			ScrollMessage scroll = ScrollMessage.Create();
			scroll.Setup(message, false, false, true);
			scroll.transform.parent = message_TM.transform;
			scroll.transform.localPosition = Vector3.zero;
			message = string.Empty;
		}
		message_TM.text = message;

		float y = 0;
		foreach (GameObject view in builder.subViews) {
			view.transform.parent = subView_T;
			view.transform.localPosition = new Vector3(0, y, 0);
			// Sub views stack downward, 120 units apart.
			y -= 120;
		}

		_buttons = builder.buttons.ToArray();
		_buttonObjects = new SingleButton_Prefab[_buttons.Length];
		for (int i = 0; i < _buttons.Length; i++) {
			SingleButton_Prefab button = ((GameObject)Instantiate(buttonTemplate.gameObject)).GetComponent<SingleButton_Prefab>();
			button.name = "DialogButton" + i;
			button.transform.parent = buttons_T;
			// Buttons are centred on the middle. With three buttons, i = 0, 1, 2 gives -220, 0 and
			// 220. With two, they sit at -110 and 110.
			button.transform.localPosition = new Vector3((i - (_buttons.Length - 1) / 2f) * 220, 0, 0);
			button.gameObject.SetActive(true);
			// A copy of the loop index, so that each button's tap keeps its own index.
			int index = i;
			button.onTap = () => _Tap(index);
			_buttonObjects[i] = button;
			_ShowButton(i);
		}
	}

	void _ShowButton(int i)
	{
		DialogBuilderButton b = _buttons[i];
		_buttonObjects[i].title_TM.text = b.isCounting ? b.label + " (" + b.counter + ")" : b.label;
		_buttonObjects[i].title_TM.color = b.isLighten ? Color.yellow : Color.white;
	}

	void _Tap(int i)
	{
		DialogBuilderButton b = _buttons[i];
		if (b.isBlocked || b.isCounting) return;
		if (b.isOneShot) {
			b.isBlocked = true;
			if (!string.IsNullOrEmpty(b.alternativeButtonName)) b.label = b.alternativeButtonName;
		}
		// The cooldown rounds up: a CD of 2.3 counts 3, 2, 1.
		if (b.CD > 0) {
			b.isCounting = true;
			b.counter = Mathf.CeilToInt(b.CD);
		}
		_buttons[i] = b;
		_ShowButton(i);
		if (b.shouldHide) Close();
		if (b.action != null) b.action();
	}

	void _Back()
	{
		// A dialog with no buttons ignores the back key.
		if (_buttons.Length > 0) _Tap(_buttons.Length - 1);
	}

	// Counting buttons count down once a second.
	void Update()
	{
		_tick += Time.deltaTime;
		if (_tick < 1) return;
		// Subtracting 1 keeps the leftover time. Even after a long frame, at most one count
		// happens per frame. A counter of 3 becomes 2, 1 and 0, and the button is free again once
		// it reaches 0.
		_tick -= 1;
		for (int i = 0; i < _buttons.Length; i++)
			if (_buttons[i].isCounting) {
				_buttons[i].isCounting = --_buttons[i].counter > 0;
				_ShowButton(i);
			}
	}
}
