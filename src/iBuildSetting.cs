using System;

/// <summary>
/// The settings one build is made with. The editor's build tools fill it in (AutoBuild) and make
/// the build from it inside the Unity editor; outside the editor it is only this record.
/// </summary>
[Serializable]
public class iBuildSetting
{
	/// <summary>The build languages, one per field of iBuildImportedLanguage.</summary>
	public enum BuildLanguage
	{
		EN,
		ZH,
		CN,
		KO,
		DE,
		JA,
		TH,
		IN,
		S8,
		CN_TC
	}

	public enum BuildServer
	{
		PRODUCTION
	}

	public BuildLanguage buildLanguage;
	public BuildServer buildServer;
	public bool isTutorial;
	public bool isRestore;
	public bool isDebugConsole;
	public bool isDevelopmentBuild;
	public bool isGCM;
	public bool isMyCard;
	public bool isMobage;
	public bool isLine;
}
