/*
 * Second level of the game manual: Setup reads the section number and heading that the top-level
 * view stored in Game.runtimeData and fills the list with that section's topics. A tapped row
 * plays the click sound, stores its title and body text back into Game.runtimeData and switches to
 * the content view, which displays them. Back returns to the top-level manual list, and the scroll
 * offset persists in a static field.
 */
using UnityEngine;

using TOS;

public class Preferences_GameManual_Sub_View : ListView
{
    public Preferences_GameManual_Sub_View() { }

    /// <summary>
    /// Static, so one offset serves all sections: opening another section starts where the previous
    /// one was left unless ResetStoredPosition is called.
    /// </summary>
    static float _storedPosition = 0;
    /// <summary>
    /// Setting the offset to 0 makes the next built list start at the top.
    /// </summary>
    public static void ResetStoredPosition()
    {
    	_storedPosition = 0;
    }

    /// <summary>
    /// Each call rebuilds every row from the current manual_Sub_Type, so the list reflects the
    /// section chosen last.
    /// </summary>
    public override void Setup(View.ViewData data = null)
    {
        base.Setup(data);

        // Set by the top-level manual view; the cast yields null if the stored value is not a
        // string.
        _titleName = Game.runtimeData.manual_SubTitle as string;

	    ListViewAdapter adapter = new ListViewAdapter();  

		// Values 1 to 4 each have a case; any other value leaves the adapter empty, so the list is
		// built with no rows.
		switch (Game.runtimeData.manual_Sub_Type)
		{
			// Every row follows one key rule: the row label and the content title use the same
			// key, and the body text uses that key with _1 appended. For example, the HELP_1_3 row
			// shows HELP_1_3_1. Adding a topic means adding a key pair in that form and a matching
			// row here.
			case 1:
				// The lambda looks up both strings at tap time, not when the list is built, and
				// writes them before SwitchView because the content view reads them in its Setup
				// and ShouldEnterScene.
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_1"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_1"); Game.runtimeData.scrollText = Locale.t("HELP_1_1_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_2"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_2"); Game.runtimeData.scrollText = Locale.t("HELP_1_2_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_3"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_3"); Game.runtimeData.scrollText = Locale.t("HELP_1_3_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_4"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_4"); Game.runtimeData.scrollText = Locale.t("HELP_1_4_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_5"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_5"); Game.runtimeData.scrollText = Locale.t("HELP_1_5_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_6"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_6"); Game.runtimeData.scrollText = Locale.t("HELP_1_6_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_7"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_7"); Game.runtimeData.scrollText = Locale.t("HELP_1_7_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_8"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_8"); Game.runtimeData.scrollText = Locale.t("HELP_1_8_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_9"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_9"); Game.runtimeData.scrollText = Locale.t("HELP_1_9_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_10"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_10"); Game.runtimeData.scrollText = Locale.t("HELP_1_10_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_11"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_11"); Game.runtimeData.scrollText = Locale.t("HELP_1_11_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				// Section 1 has twelve rows, with keys running HELP_1_1 to HELP_1_12 and no gaps;
				// rows appear in the order they are added.
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_1_12"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_1_12"); Game.runtimeData.scrollText = Locale.t("HELP_1_12_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				break;
			// Section 2 has five topics, HELP_2_1 to HELP_2_5, built the same way as section 1.
			case 2:
				// Only the digits after HELP_ change from row to row; the sound, the two
				// runtimeData writes and the target view are identical in every row.
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_2_1"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_2_1"); Game.runtimeData.scrollText = Locale.t("HELP_2_1_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_2_2"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_2_2"); Game.runtimeData.scrollText = Locale.t("HELP_2_2_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_2_3"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_2_3"); Game.runtimeData.scrollText = Locale.t("HELP_2_3_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_2_4"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_2_4"); Game.runtimeData.scrollText = Locale.t("HELP_2_4_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_2_5"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_2_5"); Game.runtimeData.scrollText = Locale.t("HELP_2_5_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				break;
			// Section 3 has five topics, HELP_3_1 to HELP_3_5.
			case 3:
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_3_1"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_3_1"); Game.runtimeData.scrollText = Locale.t("HELP_3_1_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_3_2"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_3_2"); Game.runtimeData.scrollText = Locale.t("HELP_3_2_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_3_3"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_3_3"); Game.runtimeData.scrollText = Locale.t("HELP_3_3_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_3_4"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_3_4"); Game.runtimeData.scrollText = Locale.t("HELP_3_4_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_3_5"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_3_5"); Game.runtimeData.scrollText = Locale.t("HELP_3_5_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				break;
			// Section 4 has a single topic, HELP_4_1.
			case 4:
				// Same pattern as the other sections: title HELP_4_1, body HELP_4_1_1.
				adapter.Add(new ScrollMenuOptionBasic.Content(Locale.t("HELP_4_1"), false), ()=>{AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); Game.runtimeData.manual_ContentTitle = Locale.t("HELP_4_1"); Game.runtimeData.scrollText = Locale.t("HELP_4_1_1"); ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);});
				break;
		}

        // The callback stores each scroll position the list reports, and Setup on the next visit
        // passes the stored value back.
        listPrefab = ListPrefab.Create(transform, (position) => { _storedPosition = position; });
        // The cast assumes Core.globalPrefab is a GlobalPrefabTOS; otherwise "as" yields null and
        // the member access throws a NullReferenceException.
        listPrefab.Setup(adapter, (Core.globalPrefab as GlobalPrefabTOS).ScrollMenuOptionBasic, _storedPosition);
    }

    //===========================================================================================================
    //Native button functions
    //===========================================================================================================
    public override void BackPressed()
    {
        AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
        
        // Back leads to the top-level manual list whichever section was shown, and this view's
        // stored offset is left as it is.
        ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL);
        base.BackPressed();
    }

    /// <summary>
    /// Each row's action plays its own sound and navigates, so taps need nothing more here.
    /// </summary>
    public override void OnItemTapped(object data, ScrollMenuOption listOption)
    {
    }
}
