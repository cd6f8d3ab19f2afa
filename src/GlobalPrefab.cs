/*
 * Extends GlobalPrefabTOS with this edition's shared templates: card icons, the menu title bar,
 * back and side menu buttons, and several scroll menu options, each a GameObject assigned on the
 * component.
 */
using UnityEngine;

/// <summary>Templates shared by the game's screens, reached through Core.globalPrefab.</summary>
public class GlobalPrefab : GlobalPrefabTOS
{
	public GameObject CardIcon;
	public GameObject GridViewDataCardIcon;
	public GameObject MenuTitleBar;
	public GameObject MenuTitleBarSize;
	public GameObject MenuBackButton;
	public GameObject menuBtn_Left;
	public GameObject menuBtn_Right;
	public GameObject ScrollMenuOptionAccountInfo;
	public GameObject ScrollMenuOptionBuyDiamond;
	public GameObject ScrollMenuOptionHelper;
	public GameObject ScrollMenuOptionReward;
	public GameObject ScrollMenuOptionWithIcon;
}
