using System;
using UnityEngine;

/// <summary>
/// Asks whether to tell an overtaken platform friend. It opens above the ranking dialog and leaves
/// that open, so the dialog's buttons can be relabelled after the answer.
/// </summary>
public class ShareWithTA : MonoBehaviour
{
	public void Setup(Action onSend, Action onCancel)
	{
		var db = new DialogBuilder();
		db.SetMessage(Locale.t("LABEL_TC_3"));
		db.AddButton(Locale.t("LABEL_TC_2"), () => _Answer(onSend));
		db.AddButton(Locale.t("LABEL_CANCEL"), () => _Answer(onCancel));
		PopUpDialog.Open(db, true, DialogType.NORMAL, true);
	}

	void _Answer(Action action)
	{
		Destroy(gameObject);
		action();
	}
}
