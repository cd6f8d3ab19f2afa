/*
 * The settings list: each entry plays the menu click and opens its view, and back returns to the
 * social menu.
 */
using TOS;

/// <summary>The settings: the game manual and Game Center.</summary>
public class Preferences_MainMenu_View : ListView
{
	static float _storedPosition = 0;

	public override void Setup(ViewData data = null)
	{
		base.Setup(data);
		_titleName = Locale.t("MENU_SETTINGS");

		ListViewAdapter adapter = new ListViewAdapter();
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("MENU_25")), () => { _Open(ViewIndex.PREFERENCES_GAME_MANUAL); });
		adapter.Add(new ScrollMenuOptionBasic.Content("Game Center"), () => { _Open(ViewIndex.PREFERENCES_GAMECENTER); });
		// The scroll position is saved to a static field, so reopening the view shows the list
		// where it was left.
		listPrefab = ListPrefab.Create(transform, (position) => { _storedPosition = position; });
		listPrefab.Setup(adapter, Core.globalPrefab.ScrollMenuOptionBasic, _storedPosition);
	}

	static void _Open(ViewIndex view)
	{
		AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
		ViewController.SwitchView(view);
	}

	public override void BackPressed()
	{
		AudioController.sfx.Play(SfxId.BACK_PRESS);
		ViewController.SwitchView(ViewIndex.SOCIAL_MENU);
	}
}
