/*
 * Sets up the core scene, moves the player into and out of gameplay, and chains the dialogs shown
 * after login or a daily update. Config holds static settings that are read throughout the
 * program. Core keeps one static instance, set in Awake, and static helpers such as DelayAction,
 * globalPrefab and viewPoolSize read it. GamePlayEnter polls _WaitGamePlayReady every 0.1 s until
 * both RestoreGameplay.isReady and gamePlayDataReady are true; _GamePlayEnter then waits 2 s
 * before the UI walks out and the game starts. GamePlayVictory, GamePlayDefeat, DailyUpdate and
 * ShowAnnouncemnetAndMessage each run a chain of callbacks, and each step starts the next one only
 * when it finishes.
 */
using UnityEngine;
using Native;
using ResourcesManager;

using System;
using System.Collections;
using System.Collections.Generic;


using OBDEZA;


public class Core : MonoBehaviour
{
	/// <summary>
	/// Static settings read across the program. Most are plain static fields that can be reassigned
	/// at runtime; the readonly ones are fixed once the class is initialised.
	/// </summary>
	public class Config
	{
		/// <summary>
		/// Being const, this value is compiled into each reader and cannot change at runtime,
		/// unlike the static fields below.
		/// </summary>
		public const int saveFrequency = 15; // secs

		public static bool enableAutoWin = false;

        public static bool byBassEvolveChecking = false;

        public static bool bindAccountByLocalKey = true;

        public static string EditorLocale = "en";

        public static bool enableFacebookConnect = false;
        public static bool enableTwitterConnect = false;
        public static bool enableWeiboConnect = false;

        public static bool enableEmailConnect = false;

        public static bool enableFeedPublishing = false;
        public static bool enableFeedReceiving = false;

        public static bool disableLogoutButton = false;
        public static bool disablePurchaseButton = false;
        /// <summary>
        /// isLogoutButtonEnabled parses this as a double and compares it with VERSION, so it must
        /// hold a numeric string when that method runs.
        /// </summary>
        public static string disableLogoutButtonVersion = null;
        public static string disablePurchaseButtonVersion = null;

        public static float heartBeatInterval = 300.0f; //secs

		public static int rankingListRefreshTimeInMinute = 60; //mins

		public static int friendListRefreshTimeInMinute = 60; //mins

		/// <summary>
		/// 24 * 60 * 60 = 86400 seconds, which is one day.
		/// </summary>
		public static float imIconCacheExpiry = 24*60*60; //secs

		public static bool isTestingPayment = false;

		//NOTE: advanced options - DO NOT use these until you know what you are doing
		public static readonly bool enableGameCenter = false;

		public static readonly bool enablePatch = false;

        public static bool enablePlayerDebug = false;
        /// <summary>
        /// Unity's integer Random.Range excludes its upper bound, so the suffix runs from 0 to
        /// 9998. It is drawn once, when Config's statics initialise, so every read during a run
        /// returns the same name.
        /// </summary>
        public static string registerName = "Adventurer" + UnityEngine.Random.Range(0, 9999);
        public static string changeName = "Change!";

        public static string searchID = "10004295";


        /// <summary>
        /// These start empty and are filled in at runtime. Derived values such as WB_Redirect_Uri
        /// build on API_Base_URL, so they only make sense after it is assigned.
        /// </summary>
        public static string API_Base_URL = string.Empty;
        public static string helpdeskUrl = string.Empty;
        public static string websiteUrl = string.Empty;
        public static string communityUrl = string.Empty;
        public static string heartbeatUrl = string.Empty;

        public static string heartbeatWXUrl = string.Empty;
        public static string heartbeatQQUrl = string.Empty;
        public static string weChatServerUrl = string.Empty;
        public static string qqServerUrl = string.Empty;
        

        public static int askNotificationPermissionAfterStage = 2;
        public static int showOwlOnSpecialZoneIfUnderLevel = 20;

        public static int MAX_INVENTORY_CAPACITY = 500;
        public static int MAX_FRIEND_CAPACITY = 250;
        public static int MAX_USER_LEVEL = 350;
        public static int CARD_IS_NEW_PERIOD = 1800;
        public static int UPGRADE_CARDBOUNS_COST = 0;
        public static int MAX_CARD_BONUS = 0;
        public static int MAX_TIPS_INDEX = 33;
        public static int MIN_AVAILABLE_DISK_SPACE = 200;
        public static float UPGRADE_BONUS_SAME_TYPE = 1.5f;
        public static float UPGRADE_BONUS_SAME_GROUP = 1.50f;
        public static int MIN_EMAIL_PASSWORD_LENGTH = 4;
        public static int MIN_RARE_WARNING = 4;
        public static int WEBVIEW_CLOSE_BUTTON_DELAY = 1;

        /// <summary>
        /// VERSION is the number compared by isLogoutButtonEnabled and appended to Patch_Info_URL.
        /// </summary>
        public static int REVISION = 9181;
        public static double VERSION = 3;
        public static int HASH_VERSION = 16;

        /// <summary>
        /// Backing field for AdMob_PublisherId. enableAdMobPublishing reports true once it differs
        /// from the empty string.
        /// </summary>
        private static string _AdMob_PublisherId = string.Empty;

        public static readonly bool enableTutorialMode = true;
        public static readonly bool enableRestoreGamePlay = true;

        public static int TUTORIAL_VERSION = 2;

        public static float nameLength = 170;

        public static bool showBottle = true;

        public static string Patch_Server_URL = "http://patch-cdn.example/tos-dev/android";
        public static List<PreferenceMenuItem> preferenceMenuUrls = new List<PreferenceMenuItem>();

        public static string API_Config_Base_URL = "http://config-api.example/";

        public static bool enableDebugConsle = false;
        public static bool enableAdMobPublishing { get { return AdMob_PublisherId != string.Empty; } }

        /// <summary>
        /// Returns false when the flag is set or when VERSION is strictly greater than the parsed
        /// disable version. For example, with VERSION 3, a value of "2.5" gives false and "3" gives
        /// true.
        /// </summary>
        public static bool isLogoutButtonEnabled()
        {
            if (disableLogoutButton)
                return false;

            if (VERSION > double.Parse(disableLogoutButtonVersion))
                return false;

            return true;
        }

        public static string AdMob_PublisherId
        {
            get { return _AdMob_PublisherId; }
            // Every assignment is logged through Watchdog before it is stored.
            set
            {
                Watchdog.Log("AdMob Publisher ID set to - " + value);
                _AdMob_PublisherId = value;
            }
        }

        /// <summary>
        /// Derived from the tracking code held in Google.Analytics, so it turns on as soon as a
        /// non-empty code is assigned.
        /// </summary>
        public static bool enableAnalyticsTracking { get { return GA_trackingCode != string.Empty; } }
        public static string GA_trackingCode
        {
            // Nothing is stored locally. Reads and writes go straight to Google.Analytics, so the
            // two values always agree.
            get { return Google.Analytics.trackingCode; }
            set { Google.Analytics.trackingCode = value; }
        }
        public static string GA_domain
        {
            get { return Google.Analytics.domain; }
            set { Google.Analytics.domain = value; }
        }

        public static readonly bool byBassEditorLog = true;
        public static string defaultLocale = "cn";
        public static string Application_Name = "神魔之塔";
        public static string privacyUrl = string.Empty;
        public static string helpdeskMail = string.Empty;
        public static string FB_AppId = string.Empty;
        public static string TW_ConsumerKey = string.Empty;
        public static string TW_ConsumerSecret = string.Empty;
        public static string WB_AppId = string.Empty;
        public static string WB_AppSecret = string.Empty;
        /// <summary>
        /// Recomputed on every read, so it follows later changes to API_Base_URL.
        /// </summary>
        public static string WB_Redirect_Uri { get { return API_Base_URL + "user/bind_weibo"; } }
        /// <summary>
        /// Rebuilt on every read with a fresh timestamp, so each request gets a distinct query
        /// string. The current VERSION is appended too; a double of 3 formats as "&amp;version=3".
        /// </summary>
        public static string Patch_Info_URL { get { return Patch_Server_URL + "/patchInfo.json?t=" + Common.getTimeStamp()+"&version="+VERSION; } }
        public static string Google_ConversionId = string.Empty;
        public static string Google_ConversionLabel = string.Empty;
        public static string Google_ConversionId_Old = string.Empty;
        public static string Google_ConversionLabel_Old = string.Empty;
        public static string GooglePlay_SecretKey = string.Empty;
        public static string InMobi_AppId = string.Empty;
        public static string Tapjoy_AppId = string.Empty;
        public static string Tapjoy_Secret = string.Empty;

        public static string GameCenter_Sufffix = "_CN";

        public static string NAME_SPACE = "com.tencent.tmgp.zentatix.tos";
        public static int WIDGET_MINIMUN_VERSION = 8;

        public static class COLOR
        {
            /// <summary>
            /// Byte channel values are divided by 255 to fit Unity's 0 to 1 colour range, and alpha
            /// defaults to 1.
            /// </summary>
            public static Color CARD_BONUS = new Color(175 / 255f, 1, 100 / 255f);
            /// <summary>
            /// An alpha of 0 makes this colour fully transparent whatever its RGB values are.
            /// </summary>
            public static Color TRANSPARENT = new Color(0, 0, 0, 0);
        }

        public static class AnimDuration
        {
            // Core default animation attribute
            public const float INSTANT = 0.05f;
            public const float INTERVAL = 0.025f;

            public const float OBJECT_IN = 0.2f;
            public const float OBJECT_OUT = 0.2f;
            public const float VIEW_IN = 0.2f;
            public const float VIEW_OUT = 0.2f;

            public const float DATA_UPDATE = 0.4f;

            public const float AUDIO_FADE = 1f;

            public const float SWITCH_VIEW_DELAY = 0.075f;

            public const float FADE = 0.25f;
        }

        /// <summary>
        /// These strings are passed to the scene loaders: Restart loads BOOTLOADER and
        /// GamePlayEnter loads GAMEPLAY_SCENE additively. They must match the scene names in the
        /// build.
        /// </summary>
        public static class SceneName
        {
            public const string BOOTLOADER = "BootLoader";

            public const string CORE = "CoreScene";

            public const string GAMEPLAY_SCENE = "GamePlay";
        }
    }

    /// <summary>
    /// Set to true in Start, which Unity runs after Awake.
    /// </summary>
    public static bool coreLoadComplete = false;

    public static bool skipGamePlay = false;

    public TextAsset loadingHtml;

    public ViewController viewController;
    public PresetAnimation presetAnimation;

    /// <summary>
    /// Set to true at the end of Awake, after the card pools and Owl exist.
    /// </summary>
    public static bool isReady
    {
        get { return _isReady; }
        set
        {
            _isReady = value;
        }
    }
    static bool _isReady = false;

    /// <summary>
    /// Reads through _instance, so it needs Awake to have run first; before that the instance is
    /// null.
    /// </summary>
    public static int viewPoolSize
    {
        get { return _instance._viewPoolSize; }
    }

    public static string GetLoadingHtml
    {
        get
        {
			// Returns an empty string when there is no Core instance or no loading asset is
			// assigned.
			if(!isAvailable() || _instance.loadingHtml == null)
				return string.Empty;

            return _instance.loadingHtml.text;
        }
    }

    public int debugTargetFPS = -1;
    public int productionTargetFPS = 35;
    /// <summary>
    /// The serialized default is overwritten in Awake with 10 or 20, depending on the device class.
    /// </summary>
    public int _viewPoolSize = 10;

    public static bool isAvailable()
    {
        return _instance != null;
    }

    /// <summary>
    /// Tweens a throwaway value from 0 to 1 over the delay on the Core object, only to get the
    /// oncomplete callback; the onupdate handler does nothing. Without an instance, onComplete runs
    /// at once, on the same call.
    /// </summary>
    public static void DelayAction(float delay, Action onComplete)
    {
        if (_instance != null)
        {
            iTween.ValueTo(_instance.gameObject, iTween.Hash(
                "from", 0f,
                "to", 1f,
                "time", delay,
                "oncomplete", (Action<object>)
                (newVal =>
                    {
                        if (onComplete != null) { onComplete(); }
                    }),
                "onupdate", (Action<object>)
                (newVal =>
                    {

                    })
                ));
        }
        else
        {
            onComplete();
        }
    }

    /// <summary>
    /// The caller must pass this to StartCoroutine. Building the enumerator on its own neither
    /// waits nor runs the action.
    /// </summary>
    public static IEnumerator WaitAndStartAction(float time, Action onComplete = null)
    {
        yield return new WaitForSeconds(time);
        if (onComplete != null) { onComplete(); }
    }

    public MenuLayer menulayer;
    public GlobalPrefab importGlobalPrefab;
    /// <summary>
    /// Reads the prefab set assigned to the Core instance, so it is only usable after Awake has set
    /// _instance.
    /// </summary>
    public static GlobalPrefab globalPrefab { get { return _instance.importGlobalPrefab; } }
    private static Core _instance = null;
    public Game.RuntimeData runtimeData;

    // Time start scene
    private void Awake()
    {
        SystemInformation.OnApplicationStart();
        // _instance is assigned early because globalPrefab, used in the loop below, and the static
        // helpers all read through it.
        _instance = this;

        BundleManager.Init();

        viewController.Setup();
        menulayer.Setup();

        // For example, a low-end device keeps 10 pooled views and any other device keeps 20.
        _viewPoolSize = SystemInformation.IsLowEndDevice ? 10 : 20;

        List<GameObject> list = new List<GameObject>();
        // Creates 40 card icons up front and parks them in the cache area, so inventory views can
        // reuse them instead of instantiating during play.
        for (int i = 0; i < 40; ++i)
        {
            GameObject obj = GameObject.Instantiate(globalPrefab.GridViewDataCardIcon) as GameObject;
            ViewController.MoveViewToCacheObjectsArea(obj.GetComponent<GridViewDataCardIcon>());
            obj.name = "CachedCardIcon - " + i;
            list.Add(obj);
        }
        Game.runtimeData.inventoryCardsPool = list;

        // The first seven icons of the same list also go into the team pool, so the two pools
        // share those instances. The list must therefore hold at least seven items.
        Game.runtimeData.teamCardsPool.Add(list[0]);
        Game.runtimeData.teamCardsPool.Add(list[1]);
        Game.runtimeData.teamCardsPool.Add(list[2]);
        Game.runtimeData.teamCardsPool.Add(list[3]);
        Game.runtimeData.teamCardsPool.Add(list[4]);
        Game.runtimeData.teamCardsPool.Add(list[5]);
        Game.runtimeData.teamCardsPool.Add(list[6]);

        // Calls WaitForRemoteNotification every 10 seconds, starting 30 seconds from now.
        // StopWaitingForRemoteNotification cancels it using the same method-name string, so
        // renaming the method affects both calls.
        InvokeRepeating("WaitForRemoteNotification", 30.0f, 10.0f);

		Owl.CreateOnce();
        // Set last, so anything that checks isReady sees the pools and Owl already built.
        isReady = true;
    }

    public MenuIcon presetMenuIcon;

    [SerializeField]
    public PresetAnimation presetPopMsgAnimation;

	// Use this for initialization
	private void Start() 
    {
        MenuLayer.Overlay(true);
        // Static fields survive scene reloads such as the one in Restart, so the gameplay-data
        // flag is cleared here to stop an old value from satisfying _WaitGamePlayReady.
        gamePlayDataReady = false;
        coreLoadComplete = true;

        // Initialisation runs before the connect call.
        Game.InitTapjoy();
        Game.TapjoyConnect();
	}
    
    // Update is called once per frame - Update
    private void Update() 
    {
        // Runs every frame but only does work once runtime data and a user exist.
        if(Game.runtimeData != null && Game.runtimeData.user != null)
        {
            _AutoRechargeStaminia();
        }
	}

    private void _AutoRechargeStaminia()
    {
    }

    /// <summary>
    /// Clears restoreOnResume, re-enables the gesture object if there is one, and then loads the
    /// boot loader scene non-additively, which replaces the loaded scenes. Static fields keep their
    /// values through this reload.
    /// </summary>
    public static void Restart()
    {
        Game.restoreOnResume = false;
        if (FingerGestures.instance != null)
            FingerGestures.instance.gameObject.SetActive(true);
        Application.LoadLevel(Config.SceneName.BOOTLOADER);
    }

    void OnApplicationPause(bool pause)
    {
		// Acts only on resume (pause is false), and only after boot has finished and a user
		// exists. DailyUpdate runs only when the view controller is idle on the world map, so it
		// never starts during a view switch or on another screen. Its return value is ignored
		// here.
		if(!pause && BootLoader.missionCompleted && Game.runtimeData.user != null)
        {
            Game.UserInfoUpdated();

            if ( 
                ViewController.switchFlowStep == ViewController.SwitchFlowStep.STAND_BY &&
                ViewController.currentViewIndex == ViewIndex.WORLDMAP_WORLD_MAP)
            {
                DailyUpdate();
            }
        }
    }

    public static void GamePlayEnter()
    {
        // The enter-game notification is posted before any scene or texture work starts.
        MNotificationController.Instance().PostNotification(MNotificationIndex.GamePlay_EnterGame, null, null);

        GameObject bootCam = GameObject.Find("BootCam");
        if (bootCam != null)
        {
            GameObject.Destroy(bootCam);
        }

        // Each run starts with a new, empty loot list.
        Game.runtimeData.gamePlayLoot = new List<Loot>();

        TextureLoader.Reset();

        // If gameplay is already loaded, only the polling starts. Otherwise the gameplay scene
        // loads additively, which keeps the core scene alive. In both branches, CancelInvoke runs
        // before InvokeRepeating, so calling this twice still leaves only one poll running.
        if (RestoreGameplay.isReady)
        {
            _instance.CancelInvoke("_WaitGamePlayReady");
            _instance.InvokeRepeating("_WaitGamePlayReady", 0, 0.1f);
        }
        else
        {
            Application.LoadLevelAdditiveAsync(Core.Config.SceneName.GAMEPLAY_SCENE);

            _instance.CancelInvoke("_WaitGamePlayReady");
            _instance.InvokeRepeating("_WaitGamePlayReady", 0.0f, 0.1f);
        }
    }

    public static bool gamePlayDataReady = false;

    /// <summary>
    /// Polled every 0.1 s. Both the gameplay side and gamePlayDataReady must be true. The flag is
    /// cleared and the poll cancelled before _GamePlayEnter, so each GamePlayEnter leads to exactly
    /// one entry.
    /// </summary>
    private void _WaitGamePlayReady()
    {
        if (RestoreGameplay.isReady && gamePlayDataReady)
        {
            gamePlayDataReady = false;
            CancelInvoke("_WaitGamePlayReady");
            _GamePlayEnter();
        }
    }

    private void _GamePlayEnter()
    {
        Game.UserInfoUpdated();

        // Snapshot taken before play. GamePlayVictory and GamePlayDefeat read its showMaxComboAtk,
        // and the user data stored with it, to choose the result view.
        Game.runtimeData.dataBeforeGamePlay = new Game.RuntimeData.DataBeforeGamePlay();
        Game.runtimeData.dataBeforeGamePlay.showMaxComboAtk = Game.runtimeData.showMaxComboAtk;
        
        _instance.CancelInvoke("_GamePlayEnterUIUpdated");
        // The UI switch runs after a fixed 2 s. The earlier CancelInvoke keeps at most one call
        // pending.
        Invoke("_GamePlayEnterUIUpdated", 2.0f);
    }

    private void _GamePlayEnterUIUpdated()
    {
        // Order of steps: the UI walks out, the loading flag clears and the network is marked
        // complete, then the overlay fades in to hide the change. Under the overlay, resources
        // unload and gameplay starts; the overlay then fades out and the menu camera turns off.
        MenuLayer.WalkOutUI(() =>
        {
            Game.runtimeData.enterGameplayLoadingFlag = false;
            Game.NetworkCompleted(null);

            MenuLayer.OverlayFadeIn(() =>
            {
                ViewController.waiting = false;
                ViewController.UnloadResources(true);
                RestoreGameplay.StartGame();

                MenuLayer.OverlayFadeOut(null);

                MenuLayer.DisableMenuBackground();
                MenuLayer.SetCamera(false);
            });
        });
    }

    public static void GamePlayVictory()
    {
        // Outside the first tutorial gameplay step, menu data updates are blocked. In that step
        // the tutorial advances and updates stay allowed.
        if (TutorialController.currentStep != TutorialController.Step.PHASE1_GAMEPLAY)
            MenuLayer.dataUpdateBlock = true;
        else
        {
            TutorialController.Continue();
            MenuLayer.dataUpdateBlock = false;
        }

        MenuLayer.SetCamera(false);
        ViewController.UnloadResources(true);

        MenuLayer.EnableMenuBackground();

        ViewIndex gotoIndex = ViewIndex.WORLDMAP_GAME_PLAY_RESULT;

        // In tutorial mode, only the PHASE1_PLAY_RESULT step changes the target: it goes to the
        // world map, advances the tutorial and clears the helpers.
        if (Game.tutorialMode)
        {
            switch (TutorialController.currentStep)
            {
                case TutorialController.Step.PHASE1_PLAY_RESULT:
                    gotoIndex = ViewIndex.WORLDMAP_WORLD_MAP;
                    TutorialController.Continue();
                    Game.runtimeData.helpers.Clear();
                    break;
            }
        }

        // Clearing the floor needs a pay token. Without one, a refresh is requested for the same
        // state, and this method switches no views.
        var tcLoginData = TencentManager.GetInstance().TC_GetPayToken(TencentManager.STATE_CLEAR_CURRENT_FLOOR);
        if (tcLoginData != null)
        {
            MenuLayer.OverlayFadeIn(() =>
            {
                ViewController.SwitchView(() =>
                {
                    MenuLayer.SetCamera(true);
                    MenuLayer.OverlayFadeOut(() =>
                    {
                        ViewController.SwitchView(() =>
                        {
                            // In the PHASE2_STORY step the target view is shown directly, and the
                            // floor is not cleared from here.
                            if(TutorialController.currentStep == TutorialController.Step.PHASE2_STORY)
                                ViewController.SwitchView(gotoIndex);
                            else
                            {
                                Game.ClearCurrentFloor(() =>
                                {
                                    // The combo result view wins in three cases: the snapshot's
                                    // showMaxComboAtk is set outside the tutorial, newbie team
                                    // mode is on, or accumulated level exp is unchanged and no
                                    // cards dropped. For example, unchanged exp with an empty or
                                    // null cards array picks the combo view; otherwise the default
                                    // result view stays.
                                    var showRankUpResult = (Game.runtimeData.dataBeforeGamePlay.showMaxComboAtk && !Game.tutorialMode) || Game.isNewbieTeamMode;

                                    var noDropCard = Game.runtimeData.dataBeforeGamePlay.user.accumulativeLevelExp == Game.runtimeData.user.accumulativeLevelExp;
                                    var isDropCard = (Game.runtimeData.clearFloorData.cards != null && Game.runtimeData.clearFloorData.cards.Length > 0);

                                    if (showRankUpResult || (noDropCard && !isDropCard))
                                    {
                                        gotoIndex = ViewIndex.WORLDMAP_GAME_PLAY_COMBO_RESULT;
                                    }

                                    ViewController.SwitchView(gotoIndex);
                                }, true, tcLoginData);
                            }
                        });
                    });
                });
            });

        }
        else
            TencentManager.GetInstance().TC_RefreshToken(Game.runtimeData.registrationType, TencentManager.STATE_CLEAR_CURRENT_FLOOR);
    }

    public static void GamePlayDefeat()
    {
        Debug.Log("Enter Gameplay defat");
        Debug.Log("CUrrent state is "+TutorialController.currentStepIndex);
        // Starts from the view chosen in runtime data, which the branches below may override.
        ViewIndex gotoIndex = Game.runtimeData.afterGameplayView;

		MenuLayer.SetCamera(false);
        ViewController.UnloadResources(true);

        MenuLayer.EnableMenuBackground();


        MenuLayer.OverlayFadeIn(() =>
        {
            ViewController.SwitchView(() =>
            {
                MenuLayer.SetCamera(true);


                // For example, with the world map as target, no tutorial and zoneId 5, the target
                // becomes the stage view; with zoneId 0 it stays on the world map. In the
                // world-map branch, TutorialController.Continue runs once outside the tutorial and
                // twice inside it.
                if ((Game.runtimeData.dataBeforeGamePlay.showMaxComboAtk || Game.isNewbieTeamMode) && !Game.tutorialMode )
                    gotoIndex = ViewIndex.WORLDMAP_GAME_PLAY_COMBO_RESULT;
                else if (gotoIndex == ViewIndex.WORLDMAP_WORLD_MAP)
                {
                    if (!Game.tutorialMode)
                    {
                        if (Game.runtimeData.currentZone.zoneId != 0)
                        {
                            gotoIndex = ViewIndex.WORLDMAP_STAGE;
                        }
                    }
                    else
                    {
                        TutorialController.Continue();
                    }
                    
                    TutorialController.Continue();
                }

                ViewController.SwitchView(gotoIndex, () =>
                {
                    string openId = string.Empty;
					TencentLoginData tcLoginData = TencentManager.GetInstance().TC_GetLoginData();
                    
                    // When login data exists, its openId is used to report the failed floor
                    // (skipped in the tutorial). Then the theme plays and the overlay fades out.
                    // waiting is cleared directly for the combo view, or after OnEnterUI for other
                    // views.
                    if(tcLoginData != null)
                    {
                        openId = tcLoginData.openId;
                        if (!Game.tutorialMode)
                        {
                            Game.FailCurrentFloor(openId);
                        }

                        AudioController.bgm.Play(TOS.Common.GetMainThemeBgmId());

                        MenuLayer.OverlayFadeOut(() =>
                        {
                            if(gotoIndex == ViewIndex.WORLDMAP_GAME_PLAY_COMBO_RESULT)
                                ViewController.waiting = false;
                            else
                                MenuLayer.OnEnterUI(() =>
                                {
                                    ViewController.waiting = false;
                                });
                        });
                    }
                    else
                    {
                        // With no login data, successAction is set before TC_Login, so the login's
                        // success handler finishes the same steps with freshly read login data. On
                        // this path waiting is always cleared through OnEnterUI.
                        TencentManager.successAction = () =>
                        {
							TencentLoginData tcLoginData2 = TencentManager.GetInstance().TC_GetLoginData();

                            if (!Game.tutorialMode)
                            {
                                Game.FailCurrentFloor(tcLoginData2.openId);
                            }
                            AudioController.bgm.Play(TOS.Common.GetMainThemeBgmId());

                            MenuLayer.OverlayFadeOut(() =>
                            {
                                MenuLayer.OnEnterUI(() =>
                                {
                                    ViewController.waiting = false;
                                });
                            });
                        };

                        TencentManager.GetInstance().TC_Login(TencentManager.PlatformKeyToLoginType(Game.runtimeData.registrationType), TencentManager.STATE_GAMEPLAY_DEFEAT);
                    }
                });
            });
        });
    }

	public static void ShowAnnouncemnetAndMessage(System.Action onComplete = null, bool triggerByPreferenceView = false)
    {
        // Without a callback, the chain ends by switching to the world map.
        if(onComplete == null)
        {
            onComplete = () =>
                {
                    ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
                };
        }

        if(triggerByPreferenceView || Game.tutorialMode || !Game.tutorialMode)
        {
    		// Order of dialogs: personal message, daily message, lucky draw and stage message,
    		// custom stage message, then the seven-day reward. When called from preferences it
    		// ends there. Otherwise a VIP cutscene plays if the user was upgraded, followed by the
    		// reward dialog, the friend request dialog and finally onComplete.
    		ViewController.SwitchView(() =>
    		{
    			ShowPersonalMessage(()=>
                {
    				ShowDailyMessage(()=>
                    {
                        ShowLuckyDrawAndStageMessage(()=>
                        {
                            PresetDialog.Create.ShowCustomStageMessage(Game.runtimeData.stageMessageCustom, ()=>
                            {
        						Game.SetSevenDaysRewardMessage(Game.getSevenDaysMessage, ()=>
        						{
                                    if(triggerByPreferenceView)
                                    {
                                        onComplete();
                                    }
                                    else if (Game.runtimeData.user.isVIPUpgraded)
                                    {
                                        // The upgrade flag is cleared before the cutscene, so the
                                        // cutscene plays only once per upgrade.
                                        Game.runtimeData.user.isVIPUpgraded = false;

                                        CutsceneAnimationController.CreateVip(Game.runtimeData.userVipInformation.vipDetail.vipLv,()=>
                                        {
            								ShowReward(
                                            () =>
                                            {
                                                ShowFriendRequest(onComplete);
                                            });
                                        });
                                    }
                                    else
                                    {
        								ShowReward(
                                        () =>
                                        {
                                            ShowFriendRequest(onComplete);
                                        });
                                    }
                                });
                            });
                        });
                    });
                },
                triggerByPreferenceView);
    		});
        }
        else
        {
            onComplete();
        }
	}

    public static void ShowPersonalMessage(System.Action onComplete, bool triggerByPreferenceView)
    {
        // When called from preferences, the personal message is skipped entirely.
        if (triggerByPreferenceView)
        {
            onComplete();
            return;
        }

        if (!string.IsNullOrEmpty(MessageManager.GetInstance().mailPrivateMessage))
        {
            string str = MessageManager.GetInstance().mailPrivateMessage;
            
            // The message has the form title|content and is split at the first '|'. For example,
            // "Hi|Welcome|back" gives the title "Hi" and the content "Welcome|back". A missing
            // separator, or an empty side, skips the dialog and continues the chain.
            if (!str.Contains("|"))
            {
                onComplete();
                return;
            }

            string title = str.Substring(0, str.IndexOf("|"));
            string content = str.Substring(str.IndexOf("|") + 1);


            if (string.IsNullOrEmpty(title) || string.IsNullOrEmpty(content))
            {
                onComplete();
                return;
            }

            DialogBuilder dialog = new DialogBuilder();
            dialog.SetTitle(title);
            dialog.SetMessage(content);
            dialog.AddButton(Locale.t("LABEL_OK"), () =>
            {
                Debug.Log("ShowPersonalMessage(Action onComplete)");
                onComplete();
            }, false, true);
            dialog.Show();
        }
        else
        {
            onComplete();
        }
    }

    public static void ShowFullScreenAdsIfAvailable(System.Action onComplete, bool triggerByPreferenceView = false)
    {
        ViewController.SwitchView(() =>
        {
            // The dialog appears when an ad URL is set and either the call did not come from
            // preferences or showFullScreenAdsAgain is set.
            if (!string.IsNullOrEmpty(Game.runtimeData.fullScreenAdsUrl) && 
                (!triggerByPreferenceView || (triggerByPreferenceView && Game.runtimeData.showFullScreenAdsAgain)))
            {
                DialogBuilder dialog = new DialogBuilder();
                dialog.SetTitle(Locale.t("DIALOG_24"));
                dialog.SetScrollText(Common.ReplaceMessage(Game.runtimeData.fullScreenAdsText), true);
				dialog.AddButton(Locale.t("MENU_77"), ()=>
                {
                    // onComplete and WEBVIEW_CLOSE_BUTTON_DELAY are passed to
                    // NativePlugins.OpenUrl, so the chain continues through that call.
                    NativePlugins.OpenUrl(Game.runtimeData.fullScreenAdsUrl, onComplete, Core.Config.WEBVIEW_CLOSE_BUTTON_DELAY, 3);
                }, true, true);
                
                // The dismiss button is added only when called from preferences; otherwise opening
                // the URL is the only way forward.
                if (triggerByPreferenceView)
                dialog.AddButton(Locale.t("MENU_76"), onComplete, false, true);
                dialog.Show();
            }
            else
            {
                onComplete();
            }
        });
    }

	public static void ShowDailyMessage(System.Action onComplete)
    {
        // This one shows its dialog without a SwitchView wrapper, unlike the other Show methods. A
        // null message simply continues the chain.
        if (Game.runtimeData.dailyMessage != null)
        {
            DialogBuilder dialog = new DialogBuilder();
            dialog.SetTitle(Locale.t("DIALOG_24"));
            dialog.SetScrollText(Common.ReplaceMessage(Game.runtimeData.dailyMessage), true);
            dialog.AddButton(Locale.t("LABEL_OK"), onComplete, false, true);
            dialog.Show();
        }
        else
        {
            onComplete();
        }
    }

	public static void ShowLuckyDrawAndStageMessage(System.Action onComplete)
    {
        ViewController.SwitchView(() =>
        {
            if (Game.runtimeData.luckyDrawMessage != null)
            {
                DialogBuilder dialog = new DialogBuilder();
                dialog.SetTitle(Locale.t("LABEL_TC_37"));
                // The stage message is appended after a newline, and only that part goes through
                // ReplaceMessage. The dialog appears only when the lucky draw message is non-null.
                dialog.SetScrollText(Game.runtimeData.luckyDrawMessage + "\n" + Common.ReplaceMessage(Game.runtimeData.stageMessage), true);
                dialog.AddButton(Locale.t("LABEL_OK"), onComplete, false, true);
                dialog.Show();
            }
            else
            {
                onComplete();
            }
        });
    }

    public static void ShowLuckyDrawMessage(System.Action onComplete)
    {
        ViewController.SwitchView(() =>
        {
            if (Game.runtimeData.luckyDrawMessage != null)
            {
                DialogBuilder dialog = new DialogBuilder();
                dialog.SetTitle(Locale.t("DIALOG_147"));
                dialog.SetScrollText(Game.runtimeData.luckyDrawMessage, true);
                dialog.AddButton(Locale.t("LABEL_OK"), onComplete, false, true);
                dialog.Show();
            }
            else
            {
                onComplete();
            }
        });
    }

    public static void ShowStageMessage(System.Action onComplete)
    {
        ViewController.SwitchView(() =>
        {
            if (Game.runtimeData.stageMessage != null)
            {
                DialogBuilder dialog = new DialogBuilder();
                dialog.SetTitle(Locale.t("DIALOG_152"));
                dialog.SetScrollText(Common.ReplaceMessage(Game.runtimeData.stageMessage), true);
                dialog.AddButton(Locale.t("LABEL_OK"), onComplete, false, true);
                dialog.Show();
            }
            else
            {
                onComplete();
            }
        });
    }

    public static void ShowFriendRequest(System.Action onComplete)
    {
        ViewController.SwitchView(() =>
        {
            // The dialog appears only while newFriendRequest is below zero; zero or more goes
            // straight on to onComplete.
            if (Game.runtimeData.user.newFriendRequest < 0)
            {
                DialogBuilder dialog = new DialogBuilder();
                dialog.SetTitle(Locale.t("DIALOG_145"));
                dialog.AddSubView(MenuIcon.Create(MenuIcon.IconType.FRIEND_CONFIRM).gameObject);
                // Accepting opens the friend confirm view, fetches the requests, resets the count
                // to 0 and refreshes user info. onComplete is not called on this branch, so the
                // chain ends here.
                dialog.AddButton(Locale.t("MENU_77"), () =>
                {
                    ViewController.SwitchView(ViewIndex.SOCIAL_FRIENDCONFIRM, () =>
                    {
                        Game.GetFriendRequests(()=>
                        {
                            ViewController.waiting = false;
                            Game.runtimeData.user.newFriendRequest = 0;
                            Game.UserInfoUpdated();
                        });
                    });
                }, true, true);
                dialog.AddButton(Locale.t("MENU_76"), onComplete, false, true);
                dialog.Show();
            }
            else
            {
                onComplete();
            }
        });
    }

    public static void ShowReward(System.Action onComplete)
    {
        ViewController.SwitchView(() =>
        {
            // Each level of the user JSON is checked for null before the flags are read; a missing
            // level skips the dialog.
            if (Game.runtimeData.userJson != null && Game.runtimeData.userJson.user != null && Game.runtimeData.userJson.user.dataArray != null && Game.runtimeData.userJson.user.dataArray.newFlag != null)
            {
                // Any non-zero mission, reward or shop flag shows the present-box dialog.
                if (Game.runtimeData.userJson.user.dataArray.newFlag.mission != 0 || Game.runtimeData.userJson.user.dataArray.newFlag.reward != 0 || Game.runtimeData.userJson.user.dataArray.newFlag.shop != 0)
                {
                    DialogBuilder dialog = new DialogBuilder();
                    dialog.SetTitle(Locale.t("DIALOG_146"));
                    dialog.AddSubView(MenuIcon.Create(MenuIcon.IconType.PRESENT_BOX).gameObject);
                    // Opening fetches the reward list, resets newReward, records the world map as
                    // the return view and shows the quest menu in reward mode. onComplete is not
                    // called on this branch.
                    dialog.AddButton(Locale.t("MENU_77"), () =>
                        {
                            ViewController.SwitchView(() =>
                            {
                                Game.GetRewardList(() => 
								{
									Game.runtimeData.rewardDisplayType = RewardDisplayType.BASIC;
									Game.runtimeData.user.newReward = 0;
									Game.runtimeData.gotoRewardFrom = ViewIndex.WORLDMAP_WORLD_MAP;
									Game.UserInfoUpdated();
									
									Game.runtimeData.questType = QuestType.REWARD;
									ViewController.SwitchView(ViewIndex.QUEST_MENU);
								}, null, QuestType.REWARD);
                            });
                        }, true, true);
                    dialog.AddButton(Locale.t("MENU_76"), onComplete, false, true);
                    dialog.Show();
                }
                else
                {
                    onComplete();
                }
            }
            else
            {
                onComplete();
            }
        });

    }

    public static bool DailyUpdate(bool forceUpdate = false)
    {
        // Returns true whenever an update was started (forced or available), whichever branch
        // follows, and false otherwise.
        if(forceUpdate || Game.DailyUpdateAvailable)
        {
            // The network is marked waiting first; NetworkCompleted is called inside the
            // Game.DailyUpdate callbacks below.
            Game.NetworkWaiting();

            Watchdog.Log("Daily update:: current registrationType is " + Game.runtimeData.registrationType + "logintype is " + Game.runtimeData.userJson.user.loginType);
            DialogBuilder dialog = new DialogBuilder();

			int isTCPackageInstall = 0;
            isTCPackageInstall = TencentManager.isTCApplicationInstall(Game.runtimeData.registrationType);

			// For the "qq" registration type, a result of 1 is treated as 0, so it takes the
			// update path.
			if(Game.runtimeData.registrationType == "qq" && isTCPackageInstall == 1)
				isTCPackageInstall = 0;
		
            switch(isTCPackageInstall)
            {
				case 0:
					// The open key is read only for the log line.
					TencentLoginData tcLoginData = TencentManager.GetInstance().TC_GetLoginData();
					if(tcLoginData != null )
					{
						string token = tcLoginData.openKey;
						Watchdog.Log("core receive token " + token +" Current unique key is " + Game.UniqueKey);
						// Once the server update returns, the NEW_TO_ISLAND preference is deleted,
						// the network is marked complete, and the patch manager starts with
						// Callback before DLC updates are checked. Callback shows the daily update
						// dialog, then the announcement chain, and ends on the world map.
						Game.DailyUpdate(() =>
							{
								PlayerPrefs.DeleteKey("NEW_TO_ISLAND");
								Game.NetworkCompleted(null);
								// Soft patch
								System.Action Callback = () =>
								{
									Game.runtimeData.showMessage = true;
									if(Game.runtimeData.showMessage)
									{
										
										PresetDialog.Create.Core_Daily_Update(() =>
										{
				                    		ShowAnnouncemnetAndMessage(()=>
				                            {
				                                ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
				                            });
										}).Show();
									}
									else
									{
										ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
									}
								};
								ResourcesManager.PatchManager.Start(Callback);
								DLCManager.CheckForUpdates();
							});
					}
					else if(TencentManager.TC_CurrentState != string.Empty)
					{
						Game.DailyUpdate(() =>
						{
							PlayerPrefs.DeleteKey("NEW_TO_ISLAND");
							Game.NetworkCompleted(null);
							// Soft patch
							System.Action Callback = () =>
							{
								Game.runtimeData.showMessage = true;
								if(Game.runtimeData.showMessage)
								{
									
									PresetDialog.Create.Core_Daily_Update(() =>
									{
			                    		ShowAnnouncemnetAndMessage(()=>
			                            {
			                                ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
			                            });
									}).Show();
								}
								else
								{
									ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
								}
							};
							ResourcesManager.PatchManager.Start(Callback);
							DLCManager.CheckForUpdates();
						});
					}
					break;
				
				case 1:
					Debug.Log("Core::Dailyupdate checkinsatll called");
					dialog.SetTitle(Locale.t("LABEL_TC_51"));
					dialog.AddButton( Locale.t("LABEL_OK"), 
			                       ()=>
			                       {
				                        // OK only sets onStandBy, so registration starts later
				                        // when the landing view reaches stand-by.
				                        Landing_TouchScreenToStartView.onStandBy = () =>
				                        {
				                            Landing_TouchScreenToStartView.StartWithRegister(() => { });
				                        };
			                       }, false, true);
	                dialog.Show();
					break;
                case 2:
                    dialog.SetTitle(Locale.t("LABEL_TC_52"));
                    dialog.AddButton( Locale.t("LABEL_OK"), 
								   ()=>
								   {
									    // Same deferred registration as case 1, under a different
									    // dialog title.
									    Landing_TouchScreenToStartView.onStandBy = () =>
									    {
									        Landing_TouchScreenToStartView.StartWithRegister(() => { });
									    };
								   }, false, true);
	                dialog.Show();
	                break;
			}
            
            return true;
        }

        return false;
    }

    /// <summary>
    /// Called by name through the InvokeRepeating set up in Awake.
    /// </summary>
    void WaitForRemoteNotification()
    {
        Notification.Listen();
    }

    /// <summary>
    /// Cancels the repeating poll started in Awake, matched by method name.
    /// </summary>
    void StopWaitingForRemoteNotification()
    {
        CancelInvoke("WaitForRemoteNotification");
    }
}
