/*
 * Builds a scrolling list whose rows each play the click sound and then switch views. The list
 * reports its scroll position into a static field, and the next Setup starts from it, so reopening
 * the tab returns to the same place. Back leads to the world map.
 */
using TOS;

/// <summary>
/// The social tab: the rewards, the settings, and a row per top-level entry of the server's menu
/// (Core.Config.preferenceMenuUrls), each opening the generic menu.
/// </summary>
public class Social_MainMenu_View : ListView
{
	/// <summary>
	/// Static so that it outlives this view; the list callback writes it and Setup reads it.
	/// </summary>
	static float _storedPosition = 0;

	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		_titleName = Locale.t("MENU_SOCIAL");

		ListViewAdapter adapter = new ListViewAdapter();
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("MENU_QUEST")), () => { _Open(ViewIndex.QUEST_MENU, null); });
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("MENU_SETTINGS")), () => { _Open(ViewIndex.PREFERENCES_MAINMENU, null); });
		foreach (PreferenceMenuItem item in Core.Config.preferenceMenuUrls) {
			// A new ViewData for each entry, captured by that row's lambda, so each row opens its
			// own menu item.
			View.ViewData menu = new View.ViewData();
			menu.setParamObject(Preferences_GenericMenu_View.KEY_MENUITEMS, item);
			adapter.Add(new ScrollMenuOptionBasic.Content(item.name), () => { _Open(ViewIndex.PREFERENCES_GENERIC_MENU, menu); });
		}
		listPrefab = ListPrefab.Create(transform, (position) => { _storedPosition = position; });
		listPrefab.Setup(adapter, Core.globalPrefab.ScrollMenuOptionBasic, _storedPosition);
	}

	static void _Open(ViewIndex view, View.ViewData data)
	{
		AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
		ViewController.SwitchView(view, data);
	}

	public override void BackPressed()
	{
		AudioController.sfx.Play(SfxId.BACK_PRESS);
		ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
	}
}
