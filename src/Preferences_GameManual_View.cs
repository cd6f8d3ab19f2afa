/*
 * Top level of the game manual, with three rows. Each row stores its localised heading and a
 * section number from 1 to 3 in Game.runtimeData, then switches to the sub-menu view, which builds
 * its rows from that number. The scroll offset is kept in a static field, as in the other
 * preference lists.
 */
using UnityEngine;

using TOS;

public class Preferences_GameManual_View : ListView
{
    public Preferences_GameManual_View() { }

    /// <summary>
    /// One value for all instances; ResetStoredPosition returns the list to the top the next time
    /// it is built.
    /// </summary>
    static float _storedPosition = 0;
    public static void ResetStoredPosition()
    {
    	_storedPosition = 0;
    }

    public override void Setup(View.ViewData data = null)
    {
        base.Setup(data);

        _titleName = Locale.t("MENU_25");
	    ListViewAdapter adapter = new ListViewAdapter();  

		// Both fields are set before SwitchView because the sub view's Setup reads them to pick
		// its heading and rows.
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_SubTitle = Locale.t("HELP_1"); Game.runtimeData.manual_Sub_Type = 1; ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_SUB);});
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_2"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_SubTitle = Locale.t("HELP_2"); Game.runtimeData.manual_Sub_Type = 2; ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_SUB);});
		// The section numbers 1, 2 and 3 must match the case labels in the sub view's switch.
		adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_3"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_SubTitle = Locale.t("HELP_3"); Game.runtimeData.manual_Sub_Type = 3; ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_SUB);});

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

    /// <summary>
    /// The row actions play their own click sound and navigate, so nothing is done here.
    /// </summary>
    public override void OnItemTapped(object data, ScrollMenuOption listOption)
    {
    }
}
