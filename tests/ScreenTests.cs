using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The menu screens and services on a started program, against the server and Tencent stand-ins.
public class ScreenTests
{
	static readonly string url;
	static int accounts;

	static ScreenTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "screen-tests"));
		var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		listener.Start();
		int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		Program.Start(port);
		url = "http://127.0.0.1:" + port + "/";
	}

	// A started program signed in with QQ as a new player.
	static User Boot()
	{
		Engine.Reset();
		iTouch.enable = true;
		Core.Config.API_Base_URL = url;
		Game.UniqueKey = string.Empty;
		Game.runtimeData = new Game.RuntimeData { registrationType = "qq", registrationSocialUID = "screens-" + ++accounts, registrationSocialName = "Tester" };
		GameObject coreObject = new GameObject("Core");
		coreObject.SetActive(false);
		Core core = coreObject.AddComponent<Core>();
		core.importGlobalPrefab = Resources.Load("Global/GlobalPrefab", typeof(GlobalPrefab)) as GlobalPrefab;
		core.menulayer = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Global/MenuLayer"))).GetComponent<MenuLayer>();
		ViewController vc = core.viewController = new GameObject("ViewController").AddComponent<ViewController>();
		vc.standByViewsArea_T = new GameObject("StandBy").transform;
		vc.standByViewsArea_T.position = new Vector3(-5000, 0, 0);
		vc.overlayLayer_T = new GameObject("Overlay").transform;
		vc.currentViewLayer_T = new GameObject("Current").transform;
		vc.cacheObjectsArea_T = new GameObject("Cache").transform;
		vc.cacheObjectsArea_T.gameObject.SetActive(false);
		coreObject.SetActive(true);
		ViewController.dialogBlock = false;
		TencentManager.GetInstance().TC_Login(TencentManager.TC_LoginType.QQ, TencentManager.STATE_LOGIN);
		Call(done => Game.Login(done, false, null));
		return Game.runtimeData.user;
	}

	static void Call(Action<Action> start)
	{
		bool done = false;
		start(() => done = true);
		Assert.True(Engine.RunUntil(() => done, 10f));
	}

	static void Open(ViewIndex view, View.ViewData data = null)
	{
		ViewController.SwitchView(view, data);
		Idle(view);
	}

	// Runs frames until the view is on screen and no switch runs.
	static void Idle(ViewIndex view)
	{
		Assert.True(Engine.RunUntil(() => ViewController.currentViewIndex == view && ViewController.switchFlowStep == ViewController.SwitchFlowStep.STAND_BY, 10f), "not on " + view);
	}

	static void Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		Assert.True(target != null, "no " + name);
		target.SendMessage("OnTap", null, SendMessageOptions.DontRequireReceiver);
		Engine.Step(1 / 30f);
	}

	static string Dialog()
	{
		GameObject dialog = GameObject.Find("PopUpDialog");
		return dialog == null ? null : dialog.GetComponent<PopUpDialog>().title_TM.text + "|" + dialog.GetComponent<PopUpDialog>().message_TM.text;
	}

	[Fact]
	public void Rewards()
	{
		User user = Boot();
		Call(done => Game.DailyUpdate(done));
		Call(done => Quest_Menu_View.GetRewardList(QuestType.REWARD, done));
		Game.runtimeData.gotoRewardFrom = ViewIndex.TEAM_TAB_TEAM;
		Open(ViewIndex.SOCIAL_REWARD);
		var rows = GameObject.FindObjectsOfType(typeof(ScrollMenuOption)).Cast<ScrollMenuOption>().OrderBy(r => r.name).ToList();
		Assert.Equal(Game.GetSortedReward(Game.runtimeData.rewards, RewardDisplayType.BASIC).Select(r => r.title), rows.Select(r => r.title_TM.text));

		// Stamina is full: the stamina reward is refused.
		Tap(rows.First(r => r.title_TM.text == "Daily stamina").name);
		Assert.Equal("|Your stamina is already full.", Dialog());
		Tap("DialogButton0");

		// The coins: a claim with the Tencent pay token, the gold cut-scene, and the list again.
		Tap(rows.First(r => r.title_TM.text == "Welcome coins").name);
		Tap("DialogButton0");
		Assert.True(Engine.RunUntil(() => GameObject.Find("Cutscene") != null, 5f));
		Assert.Equal("Gold +3000", GameObject.Find("Cutscene").GetComponent<TextMesh>().text);
		Idle(ViewIndex.SOCIAL_REWARD);
		Assert.Equal(user.coin + 3000, Game.runtimeData.user.coin);

		// Claim-all: no coins are left; the diamonds are claimed together.
		Tap("ListButton");
		Tap("SortOption1");
		Assert.Equal("LABEL_TC_161|LABEL_TC_162", Dialog());
		Tap("DialogButton0");
		Tap("ListButton");
		Tap("SortOption0");
		Assert.True(Engine.RunUntil(() => GameObject.Find("Cutscene") != null, 5f));
		Idle(ViewIndex.SOCIAL_REWARD);
		Assert.Equal(user.diamond + 5, Game.runtimeData.user.diamond);
		Assert.Empty(Engine.errors);
	}
}
