/*
 * Builds a two-row settings list whose actions pass Unity's leaderboard and achievements screens
 * to GameCenter.GameCenter_Auth. The list's scroll offset survives between visits through a static
 * field, and Back returns to the preferences main menu.
 */
using TOS;

public class Preferences_GameCenter_View : ListView
{
	public Preferences_GameCenter_View() { }

	/// <summary>
	/// Shared by every instance, so a rebuilt list reopens at the last reported scroll offset until
	/// ResetStoredPosition sets it back to 0.
	/// </summary>
	static float _storedPosition = 0;
	public static void ResetStoredPosition()
	{
		_storedPosition = 0;
	}

	public override void Setup(View.ViewData data = null)
	{
		base.Setup(data);

		_titleName = "Game Center";
		
		ListViewAdapter adapter = new ListViewAdapter();  
		
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("MENU_65")), ()=>{
			// The method group is passed, not called, so the screen opens only if GameCenter_Auth
			// invokes it.
			GameCenter.GameCenter_Auth(UnityEngine.Social.ShowLeaderboardUI, false);
		});
		
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("MENU_66")), ()=>{
			GameCenter.GameCenter_Auth(UnityEngine.Social.ShowAchievementsUI, false);
		});
		
		// The callback records each position the list reports, and the next Setup passes that
		// value back in.
		listPrefab = ListPrefab.Create(transform, (position) => { _storedPosition = position; });
		listPrefab.Setup(adapter, (Core.globalPrefab as GlobalPrefabTOS).ScrollMenuOptionBasic, _storedPosition);
	}

	//===========================================================================================================
	//Native button functions
	//===========================================================================================================
	public override void BackPressed()
	{
		AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
		
		ViewController.SwitchView( ViewIndex.PREFERENCES_MAINMENU );
		base.BackPressed();
	}

	public override void OnItemTapped(object data, ScrollMenuOption listOption)
	{
		// The row actions here play no sound, so the click sound comes from this override.
		AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
	}
}
