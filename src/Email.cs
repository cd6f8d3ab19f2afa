/*
 * Prepares a support email. The constructor picks a localized subject by Email.Type and, for bug
 * reports and diamond-reward requests, fills the body with the user id, version, locale, platform
 * and device model. GetMailtoURL then turns title and message into a mailto link.
 */
using System;
using System.Collections.Generic;

public class Email
{
	public enum Type
	{
		IN_APP_PURCHASE,
		ACCOUNT_BINDING,
		ACCOUNT_BLOCKED,
		BUG_REPORT,
		OTHER,
		DIAMOND_REWARD
	}

	public string title = string.Empty;

	public string message = string.Empty;

	public Email(Email.Type type)
	{
		switch (type)
		{
		case Email.Type.IN_APP_PURCHASE:
			this.title = Locale.t("LABEL_154");
			break;
		case Email.Type.ACCOUNT_BINDING:
			this.title = Locale.t("LABEL_155");
			break;
		case Email.Type.ACCOUNT_BLOCKED:
			this.title = Locale.t("LABEL_156");
			break;
		case Email.Type.BUG_REPORT:
			this.title = Locale.t("LABEL_157");
			// The two leading newlines leave blank lines above the diagnostics. This branch reads
			// Game.runtimeData.user, so a user must be loaded.
			this.message = "\n\n>UID:" + Game.runtimeData.user.uid + "\n>Version:" + Core.Config.VERSION + "." + Core.Config.REVISION + "(" + Core.Config.defaultLocale + ")\n>OS:" + Native.SystemInformation.Platform + "(" + Native.SystemInformation.PlatformVersion + ")\n>Device:" + Native.SystemInformation.DeviceModel;
			break;
		case Email.Type.OTHER:
			this.title = Locale.t("LABEL_158");
			break;
		case Email.Type.DIAMOND_REWARD:
			this.title = Locale.t("LABEL_168");
			this.message = "\n\n>UID:" + Game.runtimeData.user.uid + "\n>Version:" + Core.Config.VERSION + "." + Core.Config.REVISION + "(" + Core.Config.defaultLocale + ")\n>OS:" + Native.SystemInformation.Platform + "(" + Native.SystemInformation.PlatformVersion + ")\n>Device:" + Native.SystemInformation.DeviceModel;
			break;
		}
	}

	public string GetMailtoURL(string toMail)
	{
		// Title and body are URL-escaped, but the uid is appended raw after %20, an encoded space.
		// The & between fields sits at the end of the subject value, so subject must be enumerated
		// before body. This method also needs a loaded user.
		string text = "mailto:" + toMail + "?";
		Dictionary<string, string> dictionary = new Dictionary<string, string>
		{
			{
				"subject",
				UnityEngine.WWW.EscapeURL(this.title) + "%20(UID:" + Game.runtimeData.user.uid + ")&"
			},
			{
				"body",
				UnityEngine.WWW.EscapeURL(this.message)
			}
		};

		foreach (KeyValuePair<string, string> current in dictionary)
		{
			text = string.Concat(new string[]
			{
				text,
				current.Key,
				"=",
				current.Value
			});
		}
		return text;
	}
}
