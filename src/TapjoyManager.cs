using UnityEngine;

/// <summary>
/// Tapjoy ad sizs
/// Use when requesting & displaying banner
/// </summary>
public enum TapjoyDisplayAdSize
{
	/// <summary>
	/// The Description text is the pixel size string for each banner.
	/// </summary>
	[System.ComponentModel.Description("320x50")]
	SIZE_320X50,
	[System.ComponentModel.Description("640x100")]
	SIZE_640X100,
	[System.ComponentModel.Description("768x90")]
	SIZE_768X90
}

/// <summary>
/// Tapjoy view types
/// </summary>
public enum TapjoyViewType
{
	/// <summary>
	/// Kinds of Tapjoy content view.
	/// </summary>
	OFFERWALL,
	FULL_SCREEN_AD,
	DAILY_REWARD_AD,
	VIDEO_AD
}
