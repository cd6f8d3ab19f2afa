using System;
using UnityEngine;

/// <summary>The platform's game service (leaderboards, achievements), reached through Social.</summary>
public class GameCenter
{
	/// <summary>
	/// Runs onAuthenticated once the player is signed in to the service, signing in first when
	/// needed; a failed sign-in shows a notice unless silent.
	/// </summary>
	public static void GameCenter_Auth(Action onAuthenticated, bool silent)
	{
		if (Social.localUser.authenticated) {
			onAuthenticated();
			return;
		}
		Social.localUser.Authenticate(success => {
			if (success) onAuthenticated();
			else if (!silent) new TopDialogBuilder(Locale.t("DIALOG_GAMECENTER_FAILED"), string.Empty, Locale.t("LABEL_OK")).Show();
		});
	}
}
