/*
 * Drives every screen change in the menu UI through one scene-resident controller. A switch
 * request instantiates the target view prefab and parks it in the standby area. The prefab comes
 * from Resources by index, or from the preloaded world map. The controller then either enters the
 * new view directly or first runs the current view's exit coroutine. Exit and enter are chained by
 * Update polling the _waiting, _waitingLeaveAction and _waitingSwitchAction flags, so an optional
 * switch action can run between them and report completion through the static waiting setter.
 * Back, left and right input goes to one-shot or per-view handlers that the coroutines register
 * and clear; Setup must run first because it assigns the instance the static wrappers use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TOS;

public class ViewController : MonoBehaviour
{
	/// <summary>
	/// Stages of a switch in the order the code passes through them; STAND_BY is 1, so the
	/// remaining members count up from 2. A switch that stops early leaves the step at a cancel or
	/// DAILY_UPDATE value.
	/// </summary>
	public enum SwitchFlowStep
	{
		STAND_BY = 1,
		TRIGGER_SWITCH_VIEW,
		SWITCH_NORMAL,
		SWITCH_SKIPCURRENT,
		ON_EXIT_CANCELLED,
		EXECUTE_ON_EXIT,
		ON_EXIT_DID_FINISH,
		LEAVE_ACTION,
		DAILY_UPDATE,
		ON_ENTER_CANCELLED,
		EXECUTE_ON_ENTER,
		ON_ENTER_DID_FINISH,
		WAITING_SWITCH_ACTION
	}

	/// <summary>
	/// Callback given to SwitchView. It runs immediately when no view is current; otherwise Update
	/// runs it after the leave step.
	/// </summary>
	private System.Action _switchAction = null;
	/// <summary>
	/// Set once the switch action has been started or skipped; Update then starts _executeOnEnter
	/// on the first frame _waiting is false.
	/// </summary>
	private bool _waitingSwitchAction = false;
	/// <summary>
	/// Set near the end of _executeOnExit; Update consumes it once _waiting drops to false and then
	/// runs the switch action.
	/// </summary>
	private bool _waitingLeaveAction = false;
	/// <summary>
	/// Distinct view indices instantiated since the last unload; its length decides when
	/// _UnloadResources releases assets.
	/// </summary>
	private List<ViewIndex> loadedView = new List<ViewIndex>();
	private int _stacks = 0;
	/// <summary>
	/// Only entering one of these views can run Core.DailyUpdate, and if that returns true the rest
	/// of the enter sequence is skipped.
	/// </summary>
	private List<ViewIndex> dailyUpdateWhiteList = new List<ViewIndex> {
		ViewIndex.WORLDMAP_WORLD_MAP, ViewIndex.WORLDMAP_STAGE, ViewIndex.WORLDMAP_FLOOR,
		ViewIndex.WORLDMAP_HELPER_SELECTION, ViewIndex.WORLDMAP_PLAY_CONFIRM, ViewIndex.INVENTORY_TAB_LIST,
		ViewIndex.SHOP_MENU, ViewIndex.SOCIAL_MENU, ViewIndex.TEAM_TAB_TEAM, ViewIndex.LEADER_BOARD
	};

	/// <summary>
	/// Reset to zero when Update starts the switch action, and incremented on each frame spent
	/// waiting for _waiting to clear, so it holds the length of that wait in frames.
	/// </summary>
	public static int waitingCounter = 0;

	/// <summary>
	/// Static, so outside code can read how far the current switch has progressed without a
	/// reference to the controller.
	/// </summary>
	static private SwitchFlowStep _switchFlowStep = SwitchFlowStep.STAND_BY;
	static public SwitchFlowStep switchFlowStep {
		get { return _switchFlowStep; }
		set { _switchFlowStep = value; }
	}

	public static bool isWaitingSwitchAction {
		get { return _instance != null ? _instance._waitingSwitchAction : false; }
	}

	public static bool isWaitingLeaveAction {
		get { return _instance != null ? _instance._waitingLeaveAction : false; }
	}

	/// <summary>
	/// Resource path for each view index, loaded with Resources.Load. An index missing here makes
	/// GetViewPrefabByIndex return null. WORLDMAP_WORLD_MAP is listed, but _SwitchView instantiates
	/// the preloaded prefab for it instead.
	/// </summary>
	private Dictionary<ViewIndex, string> _viewDictionary = new Dictionary<ViewIndex, string>() {
		{ ViewIndex.OVERLAY_GAMEPLAY_DIAMOND_MENU           , "GamePlayMenu/Diamond_VP" },
		{ ViewIndex.WORLDMAP_GAME_PLAY                      , "GamePlayMenu/GamePlayEmpty_VP" },
		{ ViewIndex.OVERLAY_GAMEPLAY_MAINMENU               , "GamePlayMenu/MainMenu_VP" },
		{ ViewIndex.OVERLAY_GAMEPLAY_REWARDS                , "GamePlayMenu/Reward_VP" },
		{ ViewIndex.OVERLAY_GAMEPLAY_SETTING                , "GamePlayMenu/Setting_VP" },
		{ ViewIndex.OVERLAY_GAMEPLAY_TEAM_INFO              , "GamePlayMenu/TeamInfo_VP" },
		{ ViewIndex.ANNOUNCEMENT_VIEW                       , "General/Announcement_VP" },
		{ ViewIndex.GENERAL_BOXFULL                         , "General/BoxFull_VP" },
		{ ViewIndex.GENERAL_DOWNLOADCONTENT                 , "General/DownloadContent_VP" },
		{ ViewIndex.OVERLAY_CARD_INFO                       , "General/CardInformation_VP" },
		{ ViewIndex.OVERLAY_CARD_OPTIONS                    , "General/CardOptions_VP" },
		{ ViewIndex.INVENTORY_HELPERSELECTION               , "General/ChangeHelper_VP" },
		{ ViewIndex.EMPTY_VIEW                              , "General/Empty_VP" },
		{ ViewIndex.MESSAGE_VIEW                            , "General/Message_VP" },
		{ ViewIndex.INVENTORY_EVOLVE_ANIM                   , "Inventory/EvoluteAnimation_VP" },
		{ ViewIndex.INVENTORY_EVOLVE                        , "Inventory/Evolve_VP" },
		{ ViewIndex.INVENTORY_TAB_LIST                      , "Inventory/InventoryList_VP" },
		{ ViewIndex.INVENTORY_SELL                          , "Inventory/InventorySell_VP" },
		{ ViewIndex.INVENTORY_UPGRADE_RESULT                , "Inventory/Upgrade_ResultV2_VP" },
		{ ViewIndex.INVENTORY_UPGRADE                       , "Inventory/Upgrade_VP" },
		{ ViewIndex.INVENTORY_UPGRADE_ANIM                  , "Inventory/UpgradeAnimation_VP" },
		{ ViewIndex.INVENTORY_UPGRADE_SELECTION_MULTI_VIEW  , "Inventory/UpgradeSelectionMulti_VP" },
		{ ViewIndex.INVENTORY_UPGRADE_SELECTION_SINGLE_VIEW , "Inventory/UpgradeSelectionSingle_VP" },
		{ ViewIndex.LANDING_START                           , "Landing/Start_VP" },
		{ ViewIndex.PREFERENCES_CHANGE_NAME                 , "Preferences/ChangeName_VP" },
		{ ViewIndex.PREFERENCES_CREDITS                     , "Preferences/Credits_VP" },
		{ ViewIndex.PREFERENCES_GALLERY                     , "Preferences/Gallery_VP" },
		{ ViewIndex.PREFERENCES_GAME_MANUAL                 , "Preferences/GameManual_VP" },
		{ ViewIndex.PREFERENCES_GAME_MANUAL_SUB             , "Preferences/GameManual_Sub_VP" },
		{ ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT         , "Preferences/GameManualContent_VP" },
		{ ViewIndex.PREFERENCES_MAINMENU                    , "Preferences/MainMenu_VP" },
		{ ViewIndex.PREFERENCES_PRIVACY_POLICY              , "Preferences/Policy_VP" },
		{ ViewIndex.PREFERENCES_SETTING                     , "Preferences/Setting_VP" },
		{ ViewIndex.PREFERENCES_GAMECENTER                  , "Preferences/GameCenter_VP" },
		{ ViewIndex.PREFERENCES_SOCIAL_BINDING              , "Preferences/SocialBinding_VP" },
		{ ViewIndex.PREFERENCES_CONTACT                     , "Preferences/Contact_VP" },
		{ ViewIndex.PREFERENCES_CONTACT_CONTENT             , "Preferences/ContactContent_VP" },
		{ ViewIndex.PREFERENCES_EMAIL_BINDING               , "Preferences/EMail_Binding_VP" },
		{ ViewIndex.PREFERENCES_GENERIC_MENU                , "Preferences/GenericMenu_VP" },
		{ ViewIndex.REGISTER_NAMEINPUT                      , "Register/Name_VP" },
		{ ViewIndex.REGISTER_PARTNERSELECTION               , "Register/Parther_VP" },
		{ ViewIndex.REGISTER_PARTNERCONFIRM                 , "Register/PartherConfirm_VP" },
		{ ViewIndex.REGISTER_TYPESELECTION                  , "Register/Register_VP" },
		{ ViewIndex.REGISTER_EMAIL                          , "Register/EMail_VP" },
		{ ViewIndex.SHOP_DIAMOND_MENU                       , "Shop/Diamond_VP" },
		{ ViewIndex.DRAWCARD_FRIEND_DRAW                    , "Shop/DrawCard_VP" },
		{ ViewIndex.SHOP_EXTEND_MENU                        , "Shop/Extend_VP" },
		{ ViewIndex.SHOP_GACHA_MENU                         , "Shop/Gacha_VP" },
		{ ViewIndex.SHOP_MENU                               , "Shop/MainMenu_VP" },
		{ ViewIndex.SHOP_DRAWCARDS_RESULT                   , "Shop/DrawCardsResult_VP" },
		{ ViewIndex.SHOP_VIP                                , "Shop/VIP_VP" },
		{ ViewIndex.SOCIAL_CHAT                             , "Social/Chat_VP" },
		{ ViewIndex.SOCIAL_FRIENDLIST                       , "Social/FriendList_VP" },
		{ ViewIndex.SOCIAL_FRIENDLIST_MULTI_DELETE          , "Social/FriendList_MultiDelete_VP" },
		{ ViewIndex.SOCIAL_IM_FRIENDLIST                    , "Social/IM_FriendList_VP" },
		{ ViewIndex.SOCIAL_FRIENDCONFIRM                    , "Social/FriendRequest_VP" },
		{ ViewIndex.SOCIAL_MENU                             , "Social/MainMenu_VP" },
		{ ViewIndex.SOCIAL_ID                               , "Social/MyID_VP" },
		{ ViewIndex.SOCIAL_REWARD                           , "Social/Reward_VP" },
		{ ViewIndex.TEAM_SELECTION_MULTI                    , "Team/SelectMultiTeammate_VP" },
		{ ViewIndex.TEAM_SELECTION_SINGLE                   , "Team/SelectSingleTeammate_VP" },
		{ ViewIndex.TEAM_SELECTION_LEADER                   , "Team/SelectionSingleLeader_VP" },
		{ ViewIndex.TEAM_TAB_TEAM                           , "Team/Team_VP" },
		{ ViewIndex.WORLDMAP_FLOOR                          , "WorldMap/Floor_VP" },
		{ ViewIndex.WORLDMAP_PLAY_CONFIRM                   , "WorldMap/PlayConfirm_VP" },
		{ ViewIndex.WORLDMAP_GAME_PLAY_RESULT               , "WorldMap/Result_VP" },
		{ ViewIndex.WORLDMAP_HELPER_SELECTION               , "WorldMap/SelectHelper_VP" },
		{ ViewIndex.WORLDMAP_STAGE                          , "WorldMap/Stage_VP" },
		{ ViewIndex.WORLDMAP_WORLD_MAP                      , "WorldMap/WorldMap_VP" },
		{ ViewIndex.WORLDMAP_STORYLIST                      , "WorldMap/StoryList_VP" },
		{ ViewIndex.WORLDMAP_GAME_PLAY_COMBO_RESULT         , "WorldMap/ComboResult_VP" },
		{ ViewIndex.LEADER_BOARD                            , "LeaderBoard/LeaderBoard_VP" },
		{ ViewIndex.LEADER_BOARD_INBOX                      , "LeaderBoard/LeaderBoardInBox_VP" },
		{ ViewIndex.TEXT_VIEWER							    , "TextViewer/TextViewer_VP" },
		{ ViewIndex.QUEST_MENU							    , "Quest/QuestMenu_VP" },
		{ ViewIndex.SOCIAL_MENU_TC							, "SocialTC/SocialMenuTC_VP" },
		{ ViewIndex.SOCIAL_MENU_TC_FRIEND					, "SocialTC/SocialMenuTCFriend_VP" },
		{ ViewIndex.SOCIAL_MENU_MAIL						, "Mail/Social_Menu_Mail_VP" },
		{ ViewIndex.SOCIAL_MENU_MAIL_EVENT					, "Mail/Social_Menu_Mail_Event_VP" },
		{ ViewIndex.SOCIAL_MENU_MAIL_SYSTEM					, "Mail/Social_Menu_Mail_System_VP" },
	};

	/// <summary>
	/// Serializable so the world map prefab can be assigned in the inspector and instantiated
	/// without a Resources load.
	/// </summary>
	[Serializable]
	public class PreloadedView {
		public GameObject worldMap_worldMap;
	}
	public PreloadedView preloadedView;

	/// <summary>
	/// Assigned only in Setup; most static members dereference it without a null check, so Setup
	/// must run before them.
	/// </summary>
	private static ViewController _instance = null;

	/// <summary>
	/// The dialog handler stays set after Back calls it; only SetDialogBackPress changes it.
	/// </summary>
	public System.Action onDialogBackPress = null;
	public System.Action onOverlayCardInfoBackPress = null;
	public System.Action onOverlayCardOptionBackPress = null;
	/// <summary>
	/// The current view's BackPressed, RightPressed and LeftPressed are added to these after enter,
	/// and the fields are nulled during exit, so handlers do not pile up across views.
	/// </summary>
	public System.Action onBackPressed = null;
	public System.Action onRightPressed = null;
	public System.Action onLeftPressed = null;

	/// <summary>
	/// Static; it is null before the first switch and in the gap between the end of exit and the
	/// start of enter.
	/// </summary>
	static public View currentView = null;
	/// <summary>
	/// True while a switch action or leave action is in progress; Update holds the flow until it is
	/// cleared through the static waiting setter.
	/// </summary>
	private bool _waiting = false;

	public View nextView = null;
	public View lastView = null;
	/// <summary>
	/// Set true in _executeOnExit and cleared only when _executeOnEnter completes, so a cancelled
	/// or daily-update enter leaves it set.
	/// </summary>
	static public bool block = false;    // block input during switching
	private static bool _dialogBlock = false;	// block input for dialog
	public static bool isSwitchTab = false;

	/**
	The container which is used to store view that is not displaying.
	*/
	public Transform standByViewsArea_T;

    /**
	 The container which is used to store all overlay views
	 */
    public Transform overlayLayer_T;

    /**
        The container which is used to store current view.
    */
    public Transform currentViewLayer_T;
	public static MenuTitleBar titleBar;
	public static MenuTitleBarBackButton backBtn;
	public static MenuButton_Prefab menuBtn_Right;
	public static MenuButton_Prefab menuBtn_Left;

	public static bool waitingLeaveAction;
	public static bool waitingSwitchAction;

	/********************
	 Unloads all assets
	(public for Test)
	********************/
	public static void UnloadResources(bool forceUnload = false) {
		// Does nothing before Setup has assigned the instance.
		if (_instance != null) {
			_instance._UnloadResources(forceUnload);
		}
	}

	void _UnloadResources(bool force = false) {
		// Releases only when more distinct views were loaded than Core.viewPoolSize, or when
		// forced. With a pool size of 5, the sixth distinct view makes Count 6 and triggers the
		// unload. Clearing the list restarts the count.
		if (loadedView.Count > Core.viewPoolSize || force) {
			Watchdog.SetTimer("ReloadResource");
			loadedView.Clear();
			Resources.UnloadUnusedAssets();
			Watchdog.ReadTimer("ReloadResource");
		}
	}


	/// <summary>
	/// Parks the title bar, back button and both menu buttons in the standby area so the next view
	/// starts without them; _executeOnExit calls this after the leave step.
	/// </summary>
	public void UnsetBasicComponents ()
	{
		// BEGIN: Call SetGoTopAction(null)関数 For Back To Home
		titleBar.SetGoTopAction (null);
		// END: Call SetGoTopAction(null)関数 For Back To Home

		MoveViewToStandByViewsArea (titleBar.gameObject);
		MoveViewToStandByViewsArea (backBtn.gameObject);
		MoveViewToStandByViewsArea (menuBtn_Right.gameObject);
		MoveViewToStandByViewsArea (menuBtn_Left.gameObject);
	}

	/// <summary>
	/// Switches to EMPTY_VIEW so the given action runs as the switch action; like every overload it
	/// needs Setup to have run.
	/// </summary>
	public static void SwitchView(System.Action switchAction, View.ViewData viewData = null) {
		_instance._SwitchView(ViewIndex.EMPTY_VIEW, switchAction, viewData);
	}

	public static void SwitchView(ViewIndex in_ViewIndex, System.Action switchAction = null, View.ViewData viewData = null) {
		_instance._SwitchView(in_ViewIndex, switchAction, viewData);
	}

	public static void SwitchView(ViewIndex in_ViewIndex, View.ViewData viewData) {
		_instance._SwitchView(in_ViewIndex, null, viewData);
	}

	/// <summary>
	/// Every exception inside the try is caught and logged, so a failed switch leaves the flow step
	/// at the value it had reached instead of throwing to the caller.
	/// </summary>
	void _SwitchView(ViewIndex in_ViewIndex, System.Action switchAction = null, View.ViewData viewData = null) {
		Watchdog.Log("Current Index View  = " + in_ViewIndex.ToString());
		Watchdog.Log("Current In PLay view is = " + Game.runtimeData.inGamePlay.ToString());
		// Guarantees that views always receive a non-null ViewData in Setup.
		if ( viewData == null ) {
			viewData = new View.ViewData();
		}

		try {
			_stacks++;
			switchFlowStep = SwitchFlowStep.TRIGGER_SWITCH_VIEW;
			// None is rejected after the step is already TRIGGER_SWITCH_VIEW, so the step stays
			// there.
			if ( in_ViewIndex == ViewIndex.None ) {
				Watchdog.Log( "[VC] Goto None view is not Allowed!!!" );
				return;
			}

			// Stops any exit or enter still running from an earlier switch. The string overload
			// only stops coroutines started by name, which is how both are started here.
			StopCoroutine("_executeOnEnter");
			StopCoroutine("_executeOnExit");
			_switchAction = switchAction;

			// A view instantiated by an earlier switch that never entered is discarded, so at most
			// one pending view exists.
			if (nextView != null) {
				Destroy(nextView.gameObject);
			}

			if ( in_ViewIndex == ViewIndex.WORLDMAP_WORLD_MAP ) {
				nextView = (Instantiate(preloadedView.worldMap_worldMap) as GameObject).GetComponent<View>();
				nextView.viewIndex = in_ViewIndex;
			} else {
				nextView = (Instantiate(GetViewPrefabByIndex(in_ViewIndex)) as GameObject).GetComponent<View>();
				nextView.viewIndex = in_ViewIndex;
			}
			
			// GetComponent yields null when the instantiated prefab has no View component.
			if (nextView == null) {
				UnityEngine.Debug.LogError("[VC] View not found Exception");
				return;
			}
			
			//try to add viewIndex into loaedView list if it isn't loaded.
			if ( !loadedView.Contains(in_ViewIndex) ) {
				loadedView.Add(in_ViewIndex);
			}
			
			// The new view waits off-screen in the standby area until _executeOnEnter moves it
			// under the camera layer.
			MoveViewToStandByViewsArea(nextView);
			
			nextView.Setup(viewData);
			// With no current view there is nothing to exit, so the switch action runs at once.
			// _waitingSwitchAction then hands over to Update, which starts the enter when _waiting
			// is false; without an action that happens on the next Update.
			if (currentView == null) {
				switchFlowStep = SwitchFlowStep.SWITCH_SKIPCURRENT;
				_waiting = false;
				if (_switchAction != null) {
					_waiting = true;
					_switchAction();
					_switchAction = null;
				}
				_waitingSwitchAction = true;
			} else {
				switchFlowStep = SwitchFlowStep.SWITCH_NORMAL;
				// Exit runs as a named coroutine so a later switch can stop it by name.
				StartCoroutine("_executeOnExit");
			}
		} catch (System.Exception e){
			UnityEngine.Debug.LogError(e);
			Watchdog.Log("*** SwitchView Exception ***");
			Watchdog.Log(e.ToString() + "\n" + e.StackTrace);
		}
	}


	private IEnumerator _executeOnExit() {
		// A view that refuses to exit ends the switch here; the pending nextView stays in the
		// standby area until the next SwitchView destroys it.
		if (! currentView.ShouldExitScene()) {
			switchFlowStep = SwitchFlowStep.ON_EXIT_CANCELLED;
			yield return null;
			yield break;
		}
		
		//invoke View's OnExscene it could change state
		currentView.WillExit();
		
		block = true;
		
		yield return null;
		
		// Waits 0.075 seconds before the exit work, except in tutorial mode.
		if ( !Game.tutorialMode ) {
			yield return new WaitForSeconds(0.075f);
		}
		
		switchFlowStep = SwitchFlowStep.EXECUTE_ON_EXIT;
		// Sorting options, the inventory filter, the scroll bar and all three button handlers are
		// cleared so the leaving view's callbacks cannot fire during the transition.
		SortingOptions.Dismiss(() => { SortingOptions.DestoryList(); } );
		InventoryFilter.Clear(true);
		ScrollBar.FadeOut();

		ResetBackButton();
		ResetLeftButton();
		ResetRightButton();

		Native.AdsManager.HideAds();

		// OnExit returns the number of seconds to wait for the view's exit.
		yield return new WaitForSeconds(currentView.OnExit ());

		switchFlowStep = SwitchFlowStep.ON_EXIT_DID_FINISH;
		currentView.OnExitDidFinish ();
		yield return null;
		
		// _waiting is set before the leave step, so Update does not act on _waitingLeaveAction
		// until something clears it through the waiting setter.
		_waiting = true;
		switchFlowStep = SwitchFlowStep.LEAVE_ACTION;
		currentView.SwitchingView();
		isSwitchTab = false;

		_waitingLeaveAction = true;
		yield return null;
		
		UnsetBasicComponents();

		// Unity's Destroy takes effect at the end of the frame, so the view's texture list can
		// still be read below.
		if (currentView != null) {
			Destroy(currentView.gameObject);
		}
		if (currentView != null) {
			foreach (Texture2D texture in currentView.texturesUnloadWhenDestory) {
				if (texture != null) {
					Resources.UnloadAsset(texture);
				}
			}
		}

		currentView = null;
		
		yield return null;
		
		// Not forced, so assets are released only once the pool size limit is exceeded.
		UnloadResources();
		
		yield return null;
	}

	private IEnumerator _executeOnEnter() {
		bool isTriggerDailyUpdate = false;
		// The daily check uses the pending view's identifier, before it becomes current.
		if ( dailyUpdateWhiteList.Contains(nextView.viewIdentifier) ) {
			isTriggerDailyUpdate = Core.DailyUpdate(false);
		}
		// When the daily update fires, the view is not entered: nextView stays pending and only
		// the loading flag at the end is cleared.
		if ( isTriggerDailyUpdate ) {
			switchFlowStep = SwitchFlowStep.DAILY_UPDATE;
		}
		else {
			yield return null;
			
			Game.ResetSorting();

			// The pending view becomes current before the enter check, so a cancelled enter still
			// leaves it as currentView while it sits in the standby area.
			currentView = nextView;
			nextView = null;

			//invoke View's OnEnterscene it could change state
			if (! currentView.ShouldEnterScene()) {
				switchFlowStep = SwitchFlowStep.ON_ENTER_CANCELLED;
				yield return null;
				Game.runtimeData.enterGameplayLoadingFlag = false;
				yield break;
			}

			currentView.WillEnter();
			switchFlowStep = SwitchFlowStep.EXECUTE_ON_ENTER;
			
			yield return null;

			if (!Game.tutorialMode) {
				yield return new WaitForSeconds(0.075f);
			}

			// Shows the menu UI only when the view needs it and it is not already shown.
			if ( !MenuLayer.isShownUI && currentView.isRequireUI ) {
				MenuLayer.OnEnterUI();
			}

			MoveViewToCamera(currentView);
			
			if ( !Game.tutorialMode ) {
				MenuLayer.BlockFooter(currentView.blockFooter);
			}

			// OnEnter returns the number of seconds to wait for the view's entrance.
			yield return new WaitForSeconds(currentView.OnEnter());
			
			// Handlers are added only after the enter wait, so input during the entrance reaches
			// no view handler.
			onBackPressed += currentView.BackPressed;
			onRightPressed += currentView.RightPressed;
			onLeftPressed += currentView.LeftPressed;

			yield return null;
			
			switchFlowStep = SwitchFlowStep.ON_ENTER_DID_FINISH;
			currentView.OnEnterDidFinish();

			block = false;

			// EMPTY_VIEW is never logged as a page view.
			if ( Core.Config.enableAnalyticsTracking && currentView.viewIdentifier != ViewIndex.EMPTY_VIEW )
				Google.Analytics.logPageView(currentView.viewIdentifier.ToString());

			switchFlowStep = SwitchFlowStep.STAND_BY;
		}
		// The cancelled branch clears this flag before its yield break, so every way out of the
		// coroutine leaves it false.
		Game.runtimeData.enterGameplayLoadingFlag = false;
	}

	/// <summary>
	/// Polls once per frame. With no switch action, the leave block sets _waitingSwitchAction and
	/// the second block starts _executeOnEnter in the same frame. With an action, _waiting stays
	/// true until the action's owner clears it, and waitingCounter counts the frames.
	/// </summary>
	public void Update() {
		if ( _waitingLeaveAction && !_waiting ) {
			_waitingLeaveAction = false;
			if ( _switchAction != null ) {
				_waiting = true;
				_switchFlowStep = SwitchFlowStep.WAITING_SWITCH_ACTION;
				_switchAction();
			}
			waitingCounter = 0;
			_waitingSwitchAction = true;
		}
		if ( _waitingSwitchAction ) {
			waitingCounter++;
			if ( !_waiting ) {
			_waitingSwitchAction = false;
			StartCoroutine("_executeOnEnter");
			}
		}
	}

	/**
	 @brief Return a gameobject prefab by Index from the Resources folder. (public for Test) (But don't change variable!)
	 */
	public GameObject GetViewPrefabByIndex(ViewIndex viewID) {
		// Resources.Load returns null when nothing exists at the path, so callers see a null
		// prefab, just as for an unmapped index.
		Watchdog.Log("VC - GetViewPrefabByIndex(" + viewID.ToString() + ")");
		if (_viewDictionary.ContainsKey(viewID) == true) {
			return Resources.Load(_viewDictionary[viewID], typeof(GameObject)) as GameObject;
		}
		return null;
	}

	/// <summary>
	/// None when no view is current, including the gap between exit and enter.
	/// </summary>
	public static ViewIndex currentViewIndex {
		get {
			if (currentView == null) {
				return ViewIndex.None;
			}
			else {
				return currentView.viewIdentifier;
			}
		}
	}

	/// <summary>
	/// None before Setup or when no view is pending.
	/// </summary>
	public static ViewIndex nextViewIndex {
		get {
			if (_instance == null || _instance.nextView == null) {
				return ViewIndex.None;
			}
			else {
				return _instance.nextView.viewIdentifier;
			}
		}
	}

	/// <summary>
	/// The getter tolerates a missing instance but the setter does not. Setting false is how
	/// callers release the flow that Update is holding.
	/// </summary>
	public static bool waiting {
		get { return _instance != null ? _instance._waiting : false; }
		set { _instance._waiting = value; }
	}

	/**
	 * @brief Destory preload view
	 */
	public static void DestoryNextView() {
		if (_instance.nextView != null) {
			Destroy(_instance.nextView.gameObject);
		}
	}

	/// <summary>
	/// GUI buttons are toggled only during gameplay; outside gameplay only the flag changes.
	/// </summary>
	public static bool dialogBlock {
		get {
			return _dialogBlock;
		}
		set {
			_dialogBlock = value;
			if ( Game.runtimeData.inGamePlay ) {
				if ( value ) {
					GUILibObject.DisableGUIButton();
				}
				else {
					GUILibObject.EnableGUIButton();
				}
			}
		}
	}

	public static Transform currentViewContainer {
		get {
			if ( _instance.currentViewLayer_T == null ) {
				return null;
			}
            return _instance.currentViewLayer_T;
		}
	}

	/// <summary>
	/// Instantiates the four shared menu widgets under this object at local x 200, keeps static
	/// references to them and subscribes Back to native back input.
	/// </summary>
	public void Setup () {
		_instance = this;
		// BEGIN: Call MenuTitleBar Prefab in ViewController.cs
		
		GameObject tempGameObject = Instantiate(Core.globalPrefab.MenuTitleBar) as GameObject;
		tempGameObject.transform.parent = transform;
		tempGameObject.transform.localPosition = new Vector3(200, 0, 0);
		titleBar = tempGameObject.GetComponent<MenuTitleBar>();
		titleBar.Setup(string.Empty);
		
		// -- END: Call MenuTitleBar Prefab

		// BEGIN: Call MenuBackButton Prefab in ViewController.cs

		tempGameObject = Instantiate(Core.globalPrefab.MenuBackButton) as GameObject;
		tempGameObject.transform.parent = transform;
		tempGameObject.transform.localPosition = new Vector3(200, 0, 0);
		backBtn = tempGameObject.GetComponent<MenuTitleBarBackButton>();
		backBtn.Setup();
		// -- END: Call MenuTitleBar Prefab

		// BEGIN: Call MenuButton_Prefab in ViewController.cs

		tempGameObject = Instantiate(Core.globalPrefab.menuBtn_Right) as GameObject;
		tempGameObject.transform.parent = transform;
		tempGameObject.transform.localPosition = new Vector3(200, 0, 0);
		menuBtn_Right = tempGameObject.GetComponent<MenuButton_Prefab>();

		// -- END: Call MenuButton_Prefab

		// BEGIN: Call MenuButton_Prefab in ViewController.cs

		tempGameObject = Instantiate(Core.globalPrefab.menuBtn_Left) as GameObject;
		tempGameObject.transform.parent = transform;
		tempGameObject.transform.localPosition = new Vector3(200, 0, 0);
		menuBtn_Left = tempGameObject.GetComponent<MenuButton_Prefab>();
		// -- END: Call MenuButton_Prefab
		
		Native.Input.onBackPressed += Back;
	}

	/// <summary>
	/// Returns a card icon to the cache area, resetting its state, scale and position so it can be
	/// reused.
	/// </summary>
	public static void MoveViewToCacheObjectsArea(GridViewDataCardIcon gvdci) {
		gvdci.transform.parent = _instance.cacheObjectsArea_T;
		gvdci.Reset();
		gvdci.transform.localScale = new Vector3(1,1,1);
		gvdci.transform.localPosition = Vector3.zero;
	}

	public Transform cacheObjectsArea_T;

	/// <summary>
	/// Needs at least one cached child; it always hands out the first one and leaves it in place
	/// until the caller reparents it.
	/// </summary>
	public static GridViewDataCardIcon GetCachedDataCardIcon() {
		return _instance.cacheObjectsArea_T.GetChild(0).GetComponent<GridViewDataCardIcon>();
	}

	public static void MoveViewToStandByViewsArea(GameObject go) {
		go.transform.parent = _instance.standByViewsArea_T;
		go.transform.localPosition = Vector3.zero;
	}

	public static void MoveViewToStandByViewsArea(View view) {
		view.transform.parent = _instance.standByViewsArea_T;
		view.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// The evolve animation is placed relative to the menu camera's local position, offset by
	/// (-320, 480, -2000), instead of at the layer origin.
	/// </summary>
	public static void MoveViewToCamera(View view) {
		view.transform.parent = _instance.currentViewLayer_T;
		view.transform.localPosition = Vector3.zero;

		if ( view.viewIdentifier == ViewIndex.INVENTORY_EVOLVE_ANIM ) {
			view.transform.localPosition = MenuLayer.getCamera().gameObject.transform.localPosition + new Vector3(-320, 480, -2000);
		}
	}

	public static void SetDialogBackPress(System.Action action) {
		// The catch turns the NullReferenceException from a missing instance into a logged error.
		try {
			_instance.onDialogBackPress = action;
		} catch {
			Watchdog.LogError("[VC] _instance not exists");
		}
	}

	public static void SetOverlayCardInfoBackPress(System.Action action) {
		try {
			_instance.onOverlayCardInfoBackPress = action;
		} catch {
			Watchdog.LogError("[VC] _instance not exists");
		}
	}

	public static void SetOverlayCardOptionBackPress(System.Action action) {
		try {
			_instance.onOverlayCardOptionBackPress = action;
		} catch {
			Watchdog.LogError("[VC] _instance not exists");
		}
	}

	/// <summary>
	/// Closes any web view first, then stops if input is unavailable. Otherwise it calls only the
	/// first handler present, in this order: dialog, card info, card options, sorting options, then
	/// the view's back handler.
	/// </summary>
	static public void Back() {
		if ( WebView.isShowing() ) {
			WebView.Close();
		}
		if ( !iTouch.IsInputAvailable() ) {
			return;
		}
		if (_instance.onDialogBackPress != null) {
			_instance.onDialogBackPress();
		} else if (_instance.onOverlayCardInfoBackPress != null) {
			_instance.onOverlayCardInfoBackPress();
			// The card info and card option handlers are one-shot and are cleared after use.
			_instance.onOverlayCardInfoBackPress = null;
		} else if (_instance.onOverlayCardOptionBackPress != null) {
			_instance.onOverlayCardOptionBackPress();
			_instance.onOverlayCardOptionBackPress = null;
		} else if ( SortingOptions.isShown ) {
			AudioController.sfx.Play(SfxId.BACK_PRESS);
			SortingOptions.Dismiss(null);
		}
		

		else if (_instance.onBackPressed != null) {
			_instance.onBackPressed();
			// The view's back handler is cleared after each press. The world map and landing start
			// re-add the current view's handler so back keeps working there; other views need
			// SetBackPress or a new enter.
			_instance.onBackPressed = null;
			if ( ViewController.currentViewIndex == ViewIndex.WORLDMAP_WORLD_MAP ) {
				_instance.onBackPressed += ViewController.currentView.BackPressed;
			}
			else if ( ViewController.currentViewIndex == ViewIndex.LANDING_START ) {
				_instance.onBackPressed += ViewController.currentView.BackPressed;
			}
		}
	}

	public static void SetBackPress(System.Action backPress) {
		// Replaces any registered handlers rather than adding to them.
		_instance.onBackPressed = backPress;
	}
	
	public static void ResetBackButton() {
		_instance.onBackPressed = null;
	}
	
	public static void RightPressed() {
		if (_instance.onRightPressed != null) {
			_instance.onRightPressed();
		}
	}

	public static void ResetRightButton() {
		_instance.onRightPressed = null;
	}
	
	public static void LeftPressed() {
		if (_instance.onLeftPressed != null) {
			_instance.onLeftPressed();
		}
	}
	
	public static void ResetLeftButton() {
		_instance.onLeftPressed = null;
	}
}
