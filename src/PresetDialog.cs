using System;
using UnityEngine;

/// <summary>The game's standard dialogs. Create builds (and mostly shows) one; Show shows one at once.</summary>
public class PresetDialog
{
	static DialogBuilder _Build(string titleKey, string messageKey, Action onOk)
	{
		var dialog = new DialogBuilder();
		if (titleKey != null) dialog.SetTitle(Locale.t(titleKey));
		if (messageKey != null) dialog.SetMessage(Locale.t(messageKey));
		dialog.AddButton(Locale.t("LABEL_OK"), onOk);
		return dialog;
	}

	public static class Create
	{
		/// <summary>Shown by the caller; OK continues without sending the request.</summary>
		public static DialogBuilder BattleResult_AddFriendsFull(Action onClose)
		{
			return _Build("DIALOG_FRIENDS_FULL_TITLE", "DIALOG_FRIENDS_FULL", onClose);
		}

		/// <summary>Shown by the caller after the daily refresh; OK goes on to the announcements.</summary>
		public static DialogBuilder Core_Daily_Update(Action onOk)
		{
			return _Build("DIALOG_DAILY_UPDATE_TITLE", "DIALOG_DAILY_UPDATE", onOk);
		}

		public static void Payment_Not_Available(Action onClose)
		{
			_Build("DIALOG_PAYMENT_NOT_AVAILABLE_TITLE", "DIALOG_PAYMENT_NOT_AVAILABLE", onClose).Show();
		}

		/// <summary>A stage's own message; with none, onComplete runs at once.</summary>
		public static void ShowCustomStageMessage(string message, Action onComplete)
		{
			if (string.IsNullOrEmpty(message)) {
				onComplete();
				return;
			}
			var dialog = new DialogBuilder();
			dialog.SetTitle(Locale.t("DIALOG_152"));
			dialog.SetScrollText(message, true);
			dialog.AddButton(Locale.t("LABEL_OK"), onComplete, false, true);
			dialog.Show();
		}

		/// <summary>The social account already has a game account; OK logs in to it.</summary>
		public static void Social_Login_Account_Exists(Action proceedAction)
		{
			_Build("DIALOG_ACCOUNT_EXISTS_TITLE", "DIALOG_ACCOUNT_EXISTS", proceedAction).Show();
		}

		/// <summary>The Tencent sign-in has to be renewed; OK returns to the given view.</summary>
		public static void TencentNotAuthorize(ViewIndex backView)
		{
			_Build("LABEL_TC_52", null, () => { ViewController.SwitchView(backView); }).Show();
		}

		public static void UserNameInvalid(Action onOk)
		{
			_Build("DIALOG_USERNAME_INVALID_TITLE", "DIALOG_USERNAME_INVALID", onOk).Show();
		}

		/// <summary>Shown by the caller. OK quits the game; Cancel runs onCancel.</summary>
		public static DialogBuilder WorldMap_Quit_App_Confirm(Action onCancel)
		{
			DialogBuilder dialog = _Build(null, "DIALOG_QUIT_APP", Application.Quit);
			dialog.AddButton(Locale.t("LABEL_CANCEL"), onCancel);
			return dialog;
		}
	}

	public static class Show
	{
		/// <summary>The action could not be done; OK returns to the given view.</summary>
		public static void Action_Fail(ViewIndex backView)
		{
			_Build("DIALOG_ACTION_FAIL_TITLE", "DIALOG_ACTION_FAIL", () => { ViewController.SwitchView(backView); }).Show();
		}
	}
}
