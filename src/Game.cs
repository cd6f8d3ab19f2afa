using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Native;
using UnityEngine;

/// <summary>
/// The game's hub: the session's runtime data, the database read from Resources/Data, and the
/// calls to the game server at Core.Config.API_Base_URL (taken from GAME_SERVER_URL when empty).
/// A call posts its parameters with the user's uid and key, reads the reply into the GameJSON
/// types, fills runtimeData, then calls the caller's success action. A network failure or a
/// server error (errorCode with error_message) goes to the caller's fail or cancel action, or,
/// when the caller gives none, to an error dialog.
/// </summary>
public class Game
{
	public enum LoginType
	{
		Tencent_QQ,
		Tencent_WeChat,
		Tencent_GUEST,
		Device,
		Facebook,
		Twitter,
		Weibo
	}

	public class Config
	{
		public static bool socialFeedOn = true;

		/// <summary>
		/// The lucky draw banner whose image is cached on the device.
		/// </summary>
		public static string luckydrawAdsURL
		{
			get { return PlayerPrefs.GetString("LUCKYDRAW_ADS_URL"); }
			set { PlayerPrefs.SetString("LUCKYDRAW_ADS_URL", value); }
		}
	}

	/// <summary>
	/// The game's tables. Skill ids are positions in normalSkills and combineNormalSkills, and
	/// index ActiveSkill.initActiveSkill; leader skill ids index PassiveSkill2.initPassiveSkill.
	/// </summary>
	public class Database
	{
		public Dictionary<int, Monster> monsters = new Dictionary<int, Monster>();
		public List<NormalSkill> normalSkills = new List<NormalSkill>();
		public Dictionary<int, CombineNormalSkill> combineNormalSkills = new Dictionary<int, CombineNormalSkill>();
		public Dictionary<int, Zone> zones = new Dictionary<int, Zone>();
		public Dictionary<int, Floor> floors = new Dictionary<int, Floor>();

		// Row files hold one row per line, fields separated by '|'; lines starting with '#' are notes.
		static IEnumerable<string[]> Rows(string file)
		{
			return LoadTextFromFile(file).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && l[0] != '#').Select(l => l.Split('|'));
		}

		// Skills first: monster rows look their skills up in this database while it loads.
		internal void Load()
		{
			normalSkills = Rows("normalskills").Select(r => new NormalSkill(r)).ToList();
			foreach (string[] row in Rows("combineskills"))
			{
				combineNormalSkills[combineNormalSkills.Count] = new CombineNormalSkill(row);
			}
			foreach (string[] row in Rows("monsters"))
			{
				Monster monster = new Monster(row);
				monsters[monster.monsterId] = monster;
			}
			zones = BaseJson.Parse<GameJSON.Zone[]>(LoadTextFromFile("world")).Select(z => new Zone(z)).ToDictionary(z => z.zoneId);
			floors = zones.Values.SelectMany(z => z.stages).SelectMany(s => s.floors).ToDictionary(f => f.floorId);
		}
	}

	static Database _database;
	static readonly Game instance = new Game();
	static List<Card> sortedInventory;
	static DateTime lastDailyUpdate;
	static GameObject waitingIndicator;
	static Runner runner;
	static ViewIndex shownView;
	static readonly Action<int, string> LogOnly = (code, error) => Watchdog.LogWarning(error);

	// The dungeon layout of the battle in progress.
	internal static List<Int3> dungeon = new List<Int3>();
	internal static List<string> dungeonScripts = new List<string>();

	public static RuntimeData runtimeData = new RuntimeData();
	public static bool tutorialMode;
	public static bool isNewbieTeamMode;
	public static bool restoreOnResume;
	public static bool floorDataReady;
	public static GameJSON.SevenDaysListData getSevenDaysMessage;

	public Action<string, Dictionary<string, string>> onSocialAuthSuccess;
	public Action onSocialAuthFailed;

	public static Database database
	{
		get
		{
			if (_database == null)
			{
				_database = new Database();
				_database.Load();
			}
			return _database;
		}
	}

	/// <summary>
	/// The account key of this device; empty until the first register.
	/// </summary>
	public static string UniqueKey
	{
		get { return PlayerPrefs.GetString("UNIQUE_KEY"); }
		set { PlayerPrefs.SetString("UNIQUE_KEY", value ?? string.Empty); PlayerPrefs.Save(); }
	}

	/// <summary>
	/// A new day has begun since the last login or daily update.
	/// </summary>
	public static bool DailyUpdateAvailable
	{
		get { return runtimeData.user != null && DateTime.Today > lastDailyUpdate; }
	}

	static string serverURL
	{
		get
		{
			if (string.IsNullOrEmpty(Core.Config.API_Base_URL))
			{
				Core.Config.API_Base_URL = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? string.Empty;
			}
			return Core.Config.API_Base_URL;
		}
	}

	public static Game getInstance()
	{
		return instance;
	}

	public static string LoadTextFromFile(string name)
	{
		return Resources.Load<TextAsset>("Data/" + name).text;
	}

	// ---- running requests ----

	class Runner : MonoBehaviour
	{
		void TapjoyConnectSuccess(string message)
		{
			Watchdog.Log("Tapjoy connected");
		}

		void TapjoyConnectFail(string message)
		{
			Watchdog.LogWarning("Tapjoy connect failed: " + message);
		}

		// The last view on screen, where the OK of a server error returns when no view is left.
		void Update()
		{
			if (ViewController.currentViewIndex != ViewIndex.None && ViewController.currentViewIndex != ViewIndex.EMPTY_VIEW)
			{
				shownView = ViewController.currentViewIndex;
			}
		}

		// The device may end a paused game: a battle going on is written to storage.
		void OnApplicationPause(bool pause)
		{
			if (pause && runtimeData.inGamePlay)
			{
				GameStateManager.Flush(false);
			}
		}
	}

	// A hidden object that lives across scenes runs the game's own routines.
	static Runner hiddenRunner
	{
		get
		{
			if (runner == null)
			{
				GameObject go = new GameObject("GameRunner") { hideFlags = HideFlags.HideAndDontSave };
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<Runner>();
			}
			return runner;
		}
	}

	internal static void StartRoutine(IEnumerator routine)
	{
		hiddenRunner.StartCoroutine(routine);
	}

	/// <summary>
	/// Posts name/value pairs to path; success may be null, fail gets the error code and text.
	/// </summary>
	internal static void Request<T>(string path, Action<T> success, Action<int, string> fail, params object[] parameters) where T : BaseJson
	{
		StartRoutine(Requesting(path, success, fail ?? ShowError, parameters));
	}

	static IEnumerator Requesting<T>(string path, Action<T> success, Action<int, string> fail, object[] parameters) where T : BaseJson
	{
		WWWForm form = new WWWForm();
		form.AddField("uid", runtimeData.user != null ? runtimeData.user.uid : 0);
		form.AddField("key", UniqueKey);
		for (int i = 0; i + 1 < parameters.Length; i += 2)
		{
			form.AddField(parameters[i].ToString(), parameters[i + 1] + string.Empty);
		}
		WWW www = new WWW(serverURL + path, form);
		yield return www;
		int code = -1;
		string error = www.error;
		T reply = error == null ? BaseJson.Parse<T>(www.text, out code, out error) : null;
		if (reply == null)
		{
			Watchdog.LogWarning(path + ": " + error);
			fail(code, error);
		}
		else if (success != null)
		{
			success(reply);
		}
	}

	static void ShowError(int code, string error)
	{
		NetworkCompleted();
		DialogBuilder dialog = new DialogBuilder();
		dialog.SetMessage(error);
		dialog.AddButton(Locale.t("LABEL_OK"), () =>
		{
			if (ViewController.currentViewIndex == ViewIndex.None)
			{
				ViewController.SwitchView(shownView);
			}
		});
		dialog.Show();
	}

	static string OpenId(bool useLoginData, TencentLoginData loginData)
	{
		return useLoginData && loginData != null ? loginData.openId : string.Empty;
	}

	/// <summary>
	/// Shows the network wait until NetworkCompleted.
	/// </summary>
	public static void NetworkWaiting()
	{
		if (waitingIndicator == null)
		{
			waitingIndicator = new GameObject("NetworkWaiting");
		}
	}

	public static void NetworkCompleted(Action then = null)
	{
		UnityEngine.Object.Destroy(waitingIndicator);
		waitingIndicator = null;
		if (then != null)
		{
			then();
		}
	}

	// ---- filling the runtime data ----

	static void SetUser(User user)
	{
		if (user != null)
		{
			user.ResetTeam();
			if (tutorialMode && runtimeData.overrideTeam != null)
			{
				OverrideTeam(user);
			}
			runtimeData.user = user;
			if (MenuLayer.isShownUI)
			{
				MenuLayer.WalkInHeader();
			}
		}
	}

	// A login or daily update: the user and what the session shows.
	static void SetSession(GameJSON.Login.Data data)
	{
		runtimeData.userJson = data;
		SetUser(data.user);
		if (!string.IsNullOrEmpty(data.uniqueKey))
		{
			UniqueKey = data.uniqueKey;
		}
		if (data.zones != null)
		{
			foreach (Zone zone in database.zones.Values)
			{
				GameJSON.Login.ZoneState state = data.zones.FirstOrDefault(z => z.zoneId == zone.zoneId);
				zone.isAvailable = state != null;
				zone.isNew = state != null && state.isNew;
				zone.isBonusAvailable = state != null && state.isBonusAvailable;
			}
			runtimeData.availableZones = database.zones.Values.Where(z => z.isAvailable).ToList();
		}
		if (data.vip != null)
		{
			runtimeData.userVipInformation = new VipInformation(data.vip.vipLv, data.vip.accumlateValidDiamond) { vipDetail = data.vip };
		}
		if (data.messages != null)
		{
			MessageManager.instance = data.messages;
		}
		runtimeData.appleBanned.types = data.appleBanned ?? runtimeData.appleBanned.types;
		runtimeData.recoverStaminaInfos = data.recoverStaminaInfos != null ? data.recoverStaminaInfos.ToList() : runtimeData.recoverStaminaInfos;
		runtimeData.luckyDrawAds = data.luckyDrawAds ?? runtimeData.luckyDrawAds;
		runtimeData.userBookmarkCards = data.bookmarkCards != null ? data.bookmarkCards.ToList() : runtimeData.userBookmarkCards;
		runtimeData.viewedCardId = data.viewedCards != null ? data.viewedCards.ToList() : runtimeData.viewedCardId;
		runtimeData.dailyMessage = data.dailyMessage;
		runtimeData.stageMessage = data.stageMessage;
		runtimeData.stageMessageCustom = data.stageMessageCustom;
		runtimeData.luckyDrawMessage = data.luckyDrawMessage;
		runtimeData.fullScreenAdsUrl = data.fullScreenAdsUrl;
		runtimeData.fullScreenAdsText = data.fullScreenAdsText;
		getSevenDaysMessage = data.sevenDays;
		if (data.preferenceMenu != null)
		{
			Core.Config.preferenceMenuUrls = data.preferenceMenu.Select(m => new PreferenceMenuItem(m)).ToList();
		}
		Core.Config.heartbeatQQUrl = data.heartbeatQQUrl ?? Core.Config.heartbeatQQUrl;
		Core.Config.heartbeatWXUrl = data.heartbeatWXUrl ?? Core.Config.heartbeatWXUrl;
		lastDailyUpdate = DateTime.Today;
	}

	// A call that answers with the changed user.
	static void UserCall(string path, Action success, Action cancel, params object[] parameters)
	{
		Request<GameJSON.Login>(path, reply =>
		{
			SetUser(reply.data.user);
			success();
		}, (code, error) => cancel(), parameters);
	}

	// ---- sign-in ----

	/// <summary>
	/// Forwards the Tencent sign-in results to onSocialAuthSuccess ("qq", "wechat" or "guest")
	/// and onSocialAuthFailed.
	/// </summary>
	public static void InitSocial()
	{
		TencentManager.TC_LoginSuccessEvent -= OnTencentLogin;
		TencentManager.TC_LoginSuccessEvent += OnTencentLogin;
		TencentManager.TC_LoginFailEvent -= OnTencentLoginFailed;
		TencentManager.TC_LoginFailEvent += OnTencentLoginFailed;
	}

	static void OnTencentLogin(TencentManager.TC_LoginType type, Dictionary<string, string> result)
	{
		if (instance.onSocialAuthSuccess != null)
		{
			instance.onSocialAuthSuccess(type.ToString().ToLowerInvariant(), result);
		}
	}

	static void OnTencentLoginFailed(string flag, int retry)
	{
		if (instance.onSocialAuthFailed != null)
		{
			instance.onSocialAuthFailed();
		}
	}

	/// <summary>
	/// Tencent types sign in through TencentManager; Device signs in at once with the device's
	/// key. This build has no Facebook, Twitter or Weibo sign-in, so those fail.
	/// </summary>
	public static void Connect(LoginType type)
	{
		switch (type)
		{
		case LoginType.Tencent_QQ:
		case LoginType.Tencent_WeChat:
		case LoginType.Tencent_GUEST:
			TencentManager.GetInstance().TC_Login(type == LoginType.Tencent_QQ ? TencentManager.TC_LoginType.QQ : type == LoginType.Tencent_WeChat ? TencentManager.TC_LoginType.WeChat : TencentManager.TC_LoginType.GUEST, TencentManager.STATE_LOGIN);
			break;
		case LoginType.Device:
			if (instance.onSocialAuthSuccess != null)
			{
				instance.onSocialAuthSuccess("device", new Dictionary<string, string> { { "uid", SystemInformation.LocalKey } });
			}
			break;
		default:
			OnTencentLoginFailed(type.ToString(), 0);
			break;
		}
	}

	/// <summary>
	/// The account key of a social identity; no identity cancels.
	/// </summary>
	public static void RequestBindingKey(string type, Action<string> onKey, Action onCanceled, Action onFailed, string uid, string token, string secret)
	{
		if (string.IsNullOrEmpty(uid))
		{
			onCanceled();
			return;
		}
		Request<GameJSON.UserKey>("user/bind", reply => onKey(reply.data.uniqueKey), (code, error) => onFailed(), "type", type, "socialId", uid, "token", token, "secret", secret);
	}

	/// <summary>
	/// An existing account becomes this device's. Otherwise onUniqueKeyNotExists gets the account
	/// this device used so far, if any, and its key (empty when none: logging in then registers).
	/// </summary>
	public static void CheckExists(string uniqueKey, Action onUniqueKeyExists, Action<Helper, string> onUniqueKeyNotExists, Action onFailed, Action onCanceled)
	{
		if (string.IsNullOrEmpty(uniqueKey))
		{
			onCanceled();
			return;
		}
		Request<GameJSON.UserKey>("user/exists", reply =>
		{
			if (reply.data.exists)
			{
				UniqueKey = uniqueKey;
				onUniqueKeyExists();
			}
			else
			{
				onUniqueKeyNotExists(reply.data.user, reply.data.uniqueKey);
			}
		}, (code, error) => onFailed(), "uniqueKey", uniqueKey);
	}

	/// <summary>
	/// Registers a new account when the device has no key (with the registration fields),
	/// otherwise logs in; then reads the purchase options.
	/// </summary>
	public static void Login(Action onSuccess, bool useLoginData, TencentLoginData loginData)
	{
		Action<GameJSON.Login> done = reply =>
		{
			SetSession(reply.data);
			bool resume = GameStateManager.Load() && restoreOnResume;
			Request<GameJSON.DiamondPurshaceOptions>("shop/options", options =>
			{
				runtimeData.purchaseOptions = options.data.diamonds.Select(o => new PurchaseOption(o)).ToDictionary(o => o.itemId);
				onSuccess();
				if (resume)
				{
					hiddenRunner.StartCoroutine(ResumeKeptBattle());
				}
			}, null);
		};
		object[] parameters = { "type", runtimeData.registrationType, "socialId", runtimeData.registrationSocialUID, "name", runtimeData.registrationSocialName, "openId", OpenId(useLoginData, loginData) };
		if (string.IsNullOrEmpty(UniqueKey))
		{
			// A tutorial build (the setting GAME_TUTORIAL) takes each new account through the tutorial.
			tutorialMode = Environment.GetEnvironmentVariable("GAME_TUTORIAL") == "1";
			Request<GameJSON.Register>("user/register", done, null, parameters);
		}
		else
		{
			Request<GameJSON.Login>("user/login", done, null, parameters);
		}
	}

	/// <summary>
	/// A battle kept from a run cut short is entered again once the login has led to the world map.
	/// </summary>
	static IEnumerator ResumeKeptBattle()
	{
		while (ViewController.currentViewIndex != ViewIndex.WORLDMAP_WORLD_MAP || ViewController.switchFlowStep != ViewController.SwitchFlowStep.STAND_BY)
		{
			yield return null;
		}
		ViewController.SwitchView(() =>
		{
			Core.gamePlayDataReady = true;
			Core.GamePlayEnter();
		});
	}

	/// <summary>
	/// Forgets the account on this device and starts over.
	/// </summary>
	public static void Logout()
	{
		Request<GameJSON.Url>("user/logout", null, LogOnly);
		TencentManager.GetInstance().TC_Logout();
		UniqueKey = string.Empty;
		runtimeData = new RuntimeData();
		Core.Restart();
	}

	public static void DailyUpdate(Action onDone)
	{
		Request<GameJSON.Login>("user/daily", reply =>
		{
			SetSession(reply.data);
			onDone();
		}, null);
	}

	/// <summary>
	/// Sends a changed team and the helper card, and takes the user as the server has it.
	/// </summary>
	public static void UserInfoUpdated()
	{
		if (runtimeData.user == null)
		{
			return;
		}
		Dictionary<int, Card> team = runtimeData.user.currentTeam.cards;
		string teamIds = runtimeData.teamChanged ? string.Join(",", team.Keys.OrderBy(i => i).Select(i => team[i] != null ? team[i].cardId : 0)) : string.Empty;
		runtimeData.teamChanged = false;
		Request<GameJSON.Login>("user/info", reply => SetUser(reply.data.user), LogOnly, "team", teamIds, "helperCardId", runtimeData.user.helperCardId);
	}

	// ---- floors ----

	/// <summary>
	/// Takes the floor's waves (with the loot the server rolled) and its hash, and pays stamina; the
	/// battle starts fresh (one kept before, such as the tutorial's that is never reported, is not restored).
	/// </summary>
	public static void EnterCurrentFloor(Action onSuccess, TencentLoginData loginData)
	{
		User helper = runtimeData.currentSelectedHelper;
		Request<GameJSON.FloorEnter>("floor/enter", reply =>
		{
			runtimeData.currentFloor.waves = reply.data.waves.Select(w => new Wave(w)).ToList();
			runtimeData.currentFloorHash = reply.data.hash;
			restoreOnResume = false;
			GameplayMultiPlayData.instance = reply.data.racers.Length > 0 ? new GameplayMultiPlayData(reply.data.racers) : null;
			SetUser(reply.data.user);
			floorDataReady = true;
			onSuccess();
		}, null, "floorId", runtimeData.currentFloor.floorId, "helperUid", helper != null ? helper.uid : 0, "openId", OpenId(true, loginData));
	}

	/// <summary>
	/// Reports the won floor with the battle's figures; clearFloorData and the user then hold the
	/// gains, and the result offers to share the waves the team made it through.
	/// </summary>
	public static void ClearCurrentFloor(Action onDone, bool useLoginData = false, TencentLoginData loginData = null)
	{
		RuntimeData data = runtimeData;
		Request<GameJSON.FloorClear>("floor/clear", reply =>
		{
			data.clearFloorData = reply;
			data.shouldShare = true;
			data.gameShareWaveNum = data.currentFloor.waves.Count;
			SetUser(reply.data.user);
			EndBattle();
			onDone();
		}, (code, error) =>
		{
			// A refused clear ends the battle as an accepted one does; one that got no answer keeps it.
			if (code > 0)
				EndBattle();
			ShowError(code, error);
		}, "floorId", data.currentFloor.floorId, "hash", data.currentFloorHash, "errorCode", data.gamePlayError, "maxCombo", data.maxCombo, "maxAttack", data.maxAttack, "time", data.gameplayTime, "openId", OpenId(useLoginData, loginData));
	}

	public static void FailCurrentFloor(string openId)
	{
		Request<GameJSON.FloorFail>("floor/fail", null, LogOnly, "floorId", runtimeData.currentFloor.floorId, "hash", runtimeData.currentFloorHash, "openId", openId);
		EndBattle();
	}

	static void EndBattle()
	{
		restoreOnResume = false;
		floorDataReady = false;
		runtimeData.gamePlayData = runtimeData.gamePlayOverrideData = string.Empty;
		GameStateManager.Flush(true);
	}

	/// <summary>
	/// Continues a lost battle for diamonds; the server refusing cancels.
	/// </summary>
	public static void RetryCurrentFloor(Action onSuccess, Action onCanceled, bool useLoginData, TencentLoginData loginData)
	{
		UserCall("floor/retry", onSuccess, onCanceled, "floorId", runtimeData.currentFloor.floorId, "hash", runtimeData.currentFloorHash, "openId", OpenId(useLoginData, loginData));
	}

	// ---- rewards ----

	public static void GetRewardList(Action onDone, Action onFailed = null, QuestType questType = QuestType.REWARD)
	{
		Request<GameJSON.RewardList>("reward/list", reply =>
		{
			runtimeData.rewards = reply.data.rewards.Select(r => new Reward(r)).ToList();
			runtimeData.user.newReward = runtimeData.rewards.Count(r => !r.claimed && !r.isLocked);
			onDone();
		}, onFailed == null ? null : (Action<int, string>)((code, error) => onFailed()), "quest", questType);
	}

	/// <summary>
	/// The diamond list holds the diamond rewards only; unclaimed rewards come first, then by
	/// display order.
	/// </summary>
	public static List<Reward> GetSortedReward(List<Reward> rewards, RewardDisplayType displayType)
	{
		return rewards.Where(r => displayType != RewardDisplayType.DIAMOND_REWARD || r.rewardType == Reward.Type.DIAMOND).OrderBy(r => r.claimed).ThenBy(r => r.displayOrder).ThenBy(r => r.rewardId).ToList();
	}

	/// <summary>
	/// onDone gets the diamonds compensated, whether diamonds wait in the gift box, and the amount
	/// given; cards given become lastLuckyDrawCards. A refused claim goes to onFailed with the
	/// server's message.
	/// </summary>
	public static void ClaimReward(int rewardId, Action<int, bool, int> onDone, bool useLoginData, TencentLoginData loginData, Action<string> onFailed = null)
	{
		Request<GameJSON.RewardClaim>("reward/claim", reply =>
		{
			SetUser(reply.data.user);
			if (reply.data.cards.Length > 0)
			{
				runtimeData.lastLuckyDrawCards = reply.data.cards.ToList();
			}
			onDone(reply.data.diamondCompensated, reply.data.pendingDiamond, reply.data.amount);
		}, onFailed == null ? null : (Action<int, string>)((code, error) => onFailed(error)), "rewardId", rewardId, "openId", OpenId(useLoginData, loginData));
	}

	public static void ClaimAllReward(ClaimRewardAllType type, QuestType questType, TencentLoginData loginData, Action<int> onDone)
	{
		Request<GameJSON.RewardClaim>("reward/claimAll", reply =>
		{
			SetUser(reply.data.user);
			onDone(reply.data.amount);
		}, null, "type", type, "quest", questType, "openId", OpenId(true, loginData));
	}

	/// <summary>
	/// Shows the seven-day login calendar when the login brought one, then goes on.
	/// </summary>
	public static void SetSevenDaysRewardMessage(GameJSON.SevenDaysListData data, Action onDone)
	{
		SevenDaysList list = data != null && data.data != null && data.data.rewards != null && data.data.rewards.Length > 0 ? new SevenDaysList(data) : null;
		if (list == null || !list.isAvailable)
		{
			onDone();
			return;
		}
		Calendar_Prefab calendar = TOS.Common.CreateObject<Calendar_Prefab>("Calendar_Prefab");
		calendar.SetupCalendar(list);
		DialogBuilder dialog = new DialogBuilder();
		dialog.AddSubView(calendar.gameObject);
		dialog.AddButton(Locale.t("LABEL_OK"), () =>
		{
			calendar.OnDismiss();
			onDone();
		});
		dialog.Show();
	}

	// ---- friends ----

	public static void GetFriends(Action onDone, TencentLoginData loginData)
	{
		Request<GameJSON.FriendList>("friend/list", reply =>
		{
			runtimeData.user.friends = reply.data.friends.ToList();
			onDone();
		}, null, "openId", OpenId(true, loginData));
	}

	public static void GetFriendRequests(Action onDone)
	{
		Request<GameJSON.UserFriendRequests>("friend/requests", reply =>
		{
			runtimeData.user.newFriendRequest = reply.data.friendRequestList.Length;
			onDone();
		}, null);
	}

	public static void RemoveFriend(List<int> uids, Action onDone)
	{
		Request<GameJSON.FriendList>("friend/remove", reply =>
		{
			runtimeData.user.friends = reply.data.friends.ToList();
			onDone();
		}, null, "uids", string.Join(",", uids));
	}

	public static void SendFriendRequestInBackground(int uid)
	{
		Request<GameJSON.UserFriendRequests>("friend/request", null, LogOnly, "target", uid);
	}

	// ---- draws, shop and account ----

	/// <summary>
	/// Draws count cards paid with currency ("diamond" or "friendpoint") into lastLuckyDrawCards,
	/// keeping the collection as it was before the draw in storedCollectedMonstersId.
	/// </summary>
	public static void LuckyDraw(string currency, int count, Action onSuccess, Action onCanceled, bool useLoginData, TencentLoginData loginData)
	{
		Draw("draw/lucky", onSuccess, onCanceled, "currency", currency, "count", count, "openId", OpenId(useLoginData, loginData));
	}

	/// <summary>
	/// Draws count material cards (evolve and upgrade monsters) of the given draw.
	/// </summary>
	public static void MaterialLuckyDraw(string currency, Action onSuccess, Action onCanceled, bool useLoginData, TencentLoginData loginData, string materialType, int drawId, int count)
	{
		Draw("draw/material", onSuccess, onCanceled, "currency", currency, "type", materialType, "drawId", drawId, "count", count, "openId", OpenId(useLoginData, loginData));
	}

	static void Draw(string path, Action onSuccess, Action onCanceled, params object[] parameters)
	{
		Request<GameJSON.LuckyDraw>(path, reply =>
		{
			runtimeData.storedCollectedMonstersId = runtimeData.user.collectedMonsterIds.ToList();
			runtimeData.lastLuckyDrawCards = reply.data.cards.ToList();
			runtimeData.lastLuckyDrawExtraCard = reply.data.extraCard;
			SetUser(reply.data.user);
			onSuccess();
		}, (code, error) => onCanceled(), parameters);
	}

	/// <summary>
	/// The server gives the diamonds only for a paid order; without a pay token the purchase is
	/// cancelled, an unpaid one fails with the server's code.
	/// </summary>
	public static void Purchase(PurchaseOption option, Action onSuccess, Action onCanceled, Action<int> onFailed)
	{
		if (string.IsNullOrEmpty(TencentManager.TC_PayToken))
		{
			onCanceled();
			return;
		}
		Request<GameJSON.Login>("shop/purchase", reply =>
		{
			SetUser(reply.data.user);
			onSuccess();
		}, (code, error) => onFailed(code), "itemId", option.itemId, "productId", option.productIdentifier, "payToken", TencentManager.TC_PayToken);
	}

	public static void ExtendBox(Action onSuccess, Action onCanceled, int count, bool useLoginData, TencentLoginData loginData)
	{
		UserCall("user/extendBox", onSuccess, onCanceled, "count", count, "openId", OpenId(useLoginData, loginData));
	}

	public static void ExtendFriend(Action onSuccess, Action onCanceled, bool useLoginData, TencentLoginData loginData)
	{
		UserCall("user/extendFriend", onSuccess, onCanceled, "openId", OpenId(useLoginData, loginData));
	}

	public static void RecoverStamina(RecoverStaminaInfo info, Action onSuccess, Action onCanceled, bool useLoginData, TencentLoginData loginData)
	{
		UserCall("user/recoverStamina", onSuccess, onCanceled, "type", info.type, "openId", OpenId(useLoginData, loginData));
	}

	/// <summary>
	/// Merges the selected cards into monsterUpgradeTarget, which becomes the merged card.
	/// </summary>
	public static void UpgradeMonster(Action onDone, string openId)
	{
		int[] ids = ((int[])runtimeData.selectionGridView.selectedIds).Where(id => id > 0).ToArray();
		Request<GameJSON.CardMerge>("card/merge", reply =>
		{
			User user = runtimeData.user;
			Card merged = new Card(reply.data.card);
			user.inventory.cards.RemoveAll(c => ids.Contains(c.cardId));
			user.inventory.cards[user.inventory.cards.FindIndex(c => c.cardId == merged.cardId)] = merged;
			user.coin -= reply.data.coin;
			user.ResetTeam();
			runtimeData.monsterUpgradeTarget = merged;
			onDone();
		}, null, "target", runtimeData.monsterUpgradeTarget.cardId, "cards", string.Join(",", ids), "openId", openId);
	}

	public static void SetStar()
	{
		Request<GameJSON.Url>("card/bookmark", null, LogOnly, "cards", string.Join(",", runtimeData.userBookmarkCards));
	}

	public static void SetViewed()
	{
		Request<GameJSON.Url>("card/viewed", null, LogOnly, "cards", string.Join(",", runtimeData.viewedCardId));
	}

	public static void RegisterForRemoteNotifcation()
	{
		Request<GameJSON.Url>("user/notification", reply =>
		{
			Notification.registered = true;
			runtimeData.askForNotification = false;
		}, LogOnly, "token", SystemInformation.LocalKey);
	}

	// ---- Tencent social ----

	public static void TencentTellTA(int uid, string openKey, string message = "default")
	{
		Request<GameJSON.Url>("social/tell", null, LogOnly, "target", uid, "openKey", openKey, "message", message);
	}

	public static void TencentTLog(string message, string openId)
	{
		Request<GameJSON.Url>("log", null, LogOnly, "message", message, "openId", openId);
	}

	public static void TencentShareScreenShot(Action onDone, TencentManager.ShareType type, string title)
	{
		Share(onDone, type, title, null);
	}

	public static void TencentShareCard(Action onDone, Card card, GameObject qZoneObject)
	{
		Share(onDone, TencentManager.ShareType.TC_FRIEND_ZONE_SHARE, card.name, qZoneObject);
	}

	// The server gives the link the shared picture points to; onDone runs when the share reports done.
	static void Share(Action onDone, TencentManager.ShareType type, string title, GameObject qZoneObject)
	{
		Request<GameJSON.Url>("social/share", reply =>
		{
			TencentManager.successAction = onDone;
			TencentManager.GetInstance().TC_ShareImageToTencent(title, Locale.t("SHARE_DESC"), reply.data.url, 0, runtimeData.registrationType, type, TencentManager.STATE_SHARE_IMAGE, qZoneObject);
		}, null, "type", type, "title", title);
	}

	/// <summary>
	/// kind is "/event" or "/system"; the mails go to MessageManager.
	/// </summary>
	public static void TencentRequestMail(Action onSuccess, Action onFailed, string kind)
	{
		Request<GameJSON.MailList>("mail" + kind, reply =>
		{
			MessageManager.instance.mails = reply.data.mails.Select(m => new Tencent_Mail(m.mailId, m.createDate, m.title, m.content) { giftValue = m.giftValue }).ToList();
			onSuccess();
		}, (code, error) => onFailed());
	}

	public static void TencentClaimMailItem(Action onSuccess, Action onFailed, TencentLoginData loginData, int mailId)
	{
		UserCall("mail/claim", () =>
		{
			MessageManager.instance.mails.RemoveAll(m => m.mailId == mailId);
			onSuccess();
		}, onFailed, "mailId", mailId, "openId", OpenId(true, loginData));
	}

	public static void InitTapjoy()
	{
		TapjoyPlugin.SetCallbackHandler(hiddenRunner.name);
	}

	public static void TapjoyConnect()
	{
		TapjoyPlugin.RequestTapjoyConnect(Core.Config.Tapjoy_AppId, Core.Config.Tapjoy_Secret);
	}

	// ---- local state ----

	/// <summary>
	/// Sorts the inventory for a list, best first; selling leaves out cards in use and levelling
	/// up leaves out the target. GetFilteredInventory reads it until ResetSorting.
	/// </summary>
	public static void SortInventory(SortType type, SortCardsFor purpose)
	{
		Card target = runtimeData.monsterUpgradeTarget;
		IEnumerable<Card> cards = runtimeData.user.inventory.cards.Where(c => (purpose != SortCardsFor.SELL || !c.inUse) && (purpose != SortCardsFor.LEVEL_UP || target == null || c.cardId != target.cardId));
		Func<Card, float> key;
		switch (type)
		{
		case SortType.NEW_GET: key = c => c.created; break;
		case SortType.FAVOUR: key = c => c.bookmark ? 1 : 0; break;
		case SortType.ATTRIBUTE: key = c => -c.attribute; break;
		case SortType.HP: key = c => c.HP; break;
		case SortType.ATTACK: key = c => c.attack; break;
		case SortType.RECOVER: key = c => c.recover; break;
		default: key = c => (int)c.rare * 10 + c.star; break;
		}
		sortedInventory = cards.OrderByDescending(key).ThenBy(c => c.monsterId).ToList();
	}

	public static List<Card> GetFilteredInventory()
	{
		return sortedInventory ?? runtimeData.user.inventory.cards;
	}

	public static void ResetSorting()
	{
		sortedInventory = null;
	}

	public static void SetCurrentZone(int zoneId)
	{
		runtimeData.currentZone = database.zones[zoneId];
	}

	/// <summary>
	/// Rows uid|name|level|anonymous|cardId|monsterId|cardLevel|skillLevel, as in the tutorial's
	/// "helperList" file.
	/// </summary>
	public static void SetHelperList(string[] rows)
	{
		runtimeData.helpers = rows.Select(r => r.Split('|')).Select(f =>
		{
			Card card = new Card(f.Skip(4).ToArray());
			return (User)new Helper { uid = int.Parse(f[0]), name = f[1], level = int.Parse(f[2]), anonymous = int.Parse(f[3]), helperCard = card, helperCardId = card.cardId };
		}).ToList();
	}

	/// <summary>
	/// Plays with these cards instead of the saved team (the tutorial's); while the tutorial lasts
	/// they stay the team of each user the server sends.
	/// </summary>
	public static void SetOverrideTeam(Card[] cards)
	{
		runtimeData.overrideTeam = cards;
		OverrideTeam(runtimeData.user);
	}

	static void OverrideTeam(User user)
	{
		for (int i = 0; i < 5; i++)
		{
			user.currentTeam.cards[i] = i < runtimeData.overrideTeam.Length ? runtimeData.overrideTeam[i] : null;
		}
	}

	/// <summary>
	/// The battle's save string; flush also writes the battle to storage.
	/// </summary>
	public static void SetGamePlayData(string data, bool flush)
	{
		runtimeData.gamePlayData = data;
		if (flush)
		{
			GameStateManager.Flush(false);
		}
	}

	public static void SetGamePlayOverrideData(string data, bool flush)
	{
		runtimeData.gamePlayOverrideData = data;
		if (flush)
		{
			GameStateManager.Flush(false);
		}
	}

	public static void SetGamePlayDungeon(List<Int3> cells, List<string> scripts)
	{
		dungeon = cells;
		dungeonScripts = scripts;
	}

	/// <summary>
	/// -1 is before the first wave; an index past the last wave leaves no current wave.
	/// </summary>
	public static void SetCurrentWaveIndex(int index)
	{
		List<Wave> waves = runtimeData.currentFloor.waves;
		runtimeData.currentWaveIndex = index;
		runtimeData.currentWave = index >= 0 && index < waves.Count ? waves[index] : null;
	}

	public void MoveToNextWave()
	{
		SetCurrentWaveIndex(runtimeData.currentWaveIndex + 1);
	}

	/// <summary>
	/// What the session knows besides the database: the user, the place in the world, the battle
	/// in progress with its figures, and what views hand to each other.
	/// </summary>
	public class RuntimeData
	{
		public enum AplleBannedType
		{
			NewCardShare,
			AllTenDrawShare,
			FloorCompleteShare
		}

		public enum LuckyDrawType
		{
			DIAMOND,
			FRIEND,
			MATERIAL,
			NONE
		}

		/// <summary>
		/// The sharing that the store's rules forbid on this device.
		/// </summary>
		public class AppleBan
		{
			public AplleBannedType[] types = new AplleBannedType[0];

			public bool IsBanned(AplleBannedType type)
			{
				return Array.IndexOf(types, type) >= 0;
			}
		}

		/// <summary>
		/// The sort chosen in each card list, as SortType numbers.
		/// </summary>
		public class SortingType
		{
			public int team, inventory, helper, sell, upgrade;
		}

		/// <summary>
		/// The lucky draw's advertised banner and the monsters it features.
		/// </summary>
		public class LuckyDrawAds
		{
			public string url, desc1, desc2;
			public int[] drawMonsterIds = new int[0];

			public List<Monster> drawMonsterList
			{
				get { return drawMonsterIds.Select(id => new Monster(id)).ToList(); }
			}
		}

		/// <summary>
		/// Taken as a battle starts, for the result to compare with: the user, floor, stage and
		/// helper, and the monsters collected so far.
		/// </summary>
		public class DataBeforeGamePlay
		{
			public User user;
			public Floor floor;
			public Stage stage;
			public Helper helper;
			public List<int> collectedMonstersId;
			public bool showMaxComboAtk;

			public DataBeforeGamePlay()
			{
				RuntimeData data = Game.runtimeData;
				user = data.user;
				floor = data.currentFloor;
				stage = data.currentStage;
				helper = data.currentSelectedHelper as Helper;
				collectedMonstersId = user != null ? user.collectedMonsterIds.ToList() : new List<int>();
			}
		}

		// The user and the session
		public User user;
		public GameJSON.Login.Data userJson;
		public VipInformation userVipInformation = new VipInformation(0);
		public string registrationType = string.Empty;
		public string registrationSocialUID = string.Empty;
		public string registrationSocialToken = string.Empty;
		public string registrationSocialSecret = string.Empty;
		public string registrationSocialName = string.Empty;
		public bool isUserNameValid = true;
		public AppleBan appleBanned = new AppleBan();
		public Dictionary<int, PurchaseOption> purchaseOptions = new Dictionary<int, PurchaseOption>();
		public List<RecoverStaminaInfo> recoverStaminaInfos = new List<RecoverStaminaInfo>();
		public List<int> userBookmarkCards = new List<int>();
		public List<int> viewedCardId = new List<int>();
		public string dailyMessage, stageMessage, stageMessageCustom, luckyDrawMessage, fullScreenAdsUrl, fullScreenAdsText;
		public bool showFullScreenAdsAgain;
		public bool showMessage;
		public bool askForNotification = true;

		// Cards and lists
		public List<User> helpers = new List<User>();
		public User currentSelectedHelper;
		public SortingType currentSortingType = new SortingType();
		public SelectionGridView selectionGridView;
		public Card monsterUpgradeTarget;
		public Monster monsterEvolveTarget;
		public bool teamChanged;
		public Card[] overrideTeam;
		public bool isNewCard;
		public List<GameObject> inventoryCardsPool = new List<GameObject>();
		public List<GameObject> teamCardsPool = new List<GameObject>();

		// Rewards, draws and the shop
		public List<Reward> rewards = new List<Reward>();
		public RewardDisplayType rewardDisplayType;
		public QuestType questType;
		public ViewIndex gotoRewardFrom;
		public bool isRewardResult;
		public bool enterFromGiftBox;
		public LuckyDrawType luckyDrawType;
		public LuckyDrawAds luckyDrawAds = new LuckyDrawAds();
		public List<Card> lastLuckyDrawCards = new List<Card>();
		public Card lastLuckyDrawExtraCard;
		public List<int> storedCollectedMonstersId = new List<int>();
		public ViewIndex afterLuckyDrawView;
		public DiamondRequire diamondRequire;
		public int bottleClickedCount;

		// The world and the battle
		public List<Zone> availableZones = new List<Zone>();
		public Zone currentZone;
		public Stage currentStage;
		public Floor currentFloor;
		public Wave currentWave;
		public int currentWaveIndex = -1;
		public string currentFloorHash = string.Empty;
		public ViewIndex afterGameplayView = ViewIndex.WORLDMAP_WORLD_MAP;
		public DataBeforeGamePlay dataBeforeGamePlay;
		public GameJSON.FloorClear clearFloorData;
		public int resultLastStageId;
		public List<Card> levelUpCards = new List<Card>();
		public List<Loot> gamePlayLoot = new List<Loot>();
		public bool inGamePlay;
		public bool enterGameplayLoadingFlag;
		public bool showMaxComboAtk;
		public bool shouldShare;
		public bool gameShare_isWin;
		public int gameShareWaveNum;
		public string gamePlayData = string.Empty;
		public string gamePlayDecreaseCD = string.Empty;
		public string gamePlayOverrideData = string.Empty;
		public string currentGamePlayTeamData;
		public int waveMovedTime;

		// The battle's figures, sent with its result
		public int numOfStraightLineMoveGem, numOfEqualPointMoveGem, eatGemRound, retryTime, numOfwave, monsterNum, dieTime, monsterAttackTime;
		public int minHP, maxHP, maxDamageTaken, minDamageTaken, totalDamageTaken, maxCombo, maxAttack, gamePlayError, restoreCount;
		public int minRecoverHP, maxRecoverHP, totalRecoverHP, maxAttackPerRoundDuringBossWave, totalRecoverCount, playerDamageTakenCount;
		public int minNormalDamageDealByPlayer, maxNormalDamageDealByPlayerInt, totalEnemyNum, totalEnemyInitHP, numOfTotalCombo, maxComboMultiplier;
		public int maxWholeTeamDamageFor1Round, maxDamageFor1Round, maxDamageFor1Round_MemberIndex, playerHPWhenExitGameplay;
		public int totalDamageToEnemy, totalDamageCountToEnemy, minDamageToEnemy, maxDamageToEnemy;
		public float gameplayTime;
		public string SkillUsedTime;
		public int[] enemyAttackCountPerWave, enemyDamageTakenPerWave, maxDamageTakenPerWave, maxComboPerWave, maxPlayerAttackPerWave, InstantSkillDamage, cardCD, playerAttackTimes;
		public float[] minPlayerHPPerWave;
		public int[] fullAttackCount = new int[6], totalNormalDamageDealByPlayer = new int[6], totalSkillDamageDealByPlayer = new int[6], maxNormalDamageDealByPlayer = new int[6], activeAttackNumMax = new int[6];

		// What the manual views hand to each other
		public string manual_ContentTitle, manual_SubTitle, scrollText;
		public int manual_Sub_Type;

		public List<int> teamCardIds
		{
			get { return user == null ? new List<int>() : user.currentTeam.cards.Values.Where(c => c != null).Select(c => c.cardId).ToList(); }
		}

		/// <summary>
		/// Owned cards per monster id.
		/// </summary>
		public Dictionary<int, int> materialMonstersCount
		{
			get { return user.inventory.cards.GroupBy(c => c.monsterId).ToDictionary(g => g.Key, g => g.Count()); }
		}

		public bool IsGuestMode()
		{
			return registrationType == "guest";
		}
	}
}
