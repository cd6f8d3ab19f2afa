using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game from its first scene through the engine loop, against the server stand-in, with the touch
// screen's taps sent to the tapped objects as the host does.
public class StartTests : IDisposable
{
	readonly IDisposable server;

	public StartTests()
	{
		server = Start();
	}

	/// <summary>A port on 127.0.0.1 that nothing listens on, for a server stand-in of the test's own.</summary>
	internal static int FreePort()
	{
		var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		listener.Start();
		int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>A fresh server stand-in, data folder and engine, and the first scene loaded; disposing it ends the run.</summary>
	internal static IDisposable Start()
	{
		int port = FreePort();
		IDisposable server = Program.Start(port);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "start-tests", Guid.NewGuid().ToString("N")));
		Environment.SetEnvironmentVariable("TENCENT_APPS_INSTALLED", null);
		Core.Config.API_Base_URL = "http://127.0.0.1:" + port + "/";
		Boot();
		return new Run(server);
	}

	/// <summary>The program started (again) on this device: what it kept read back, a fresh engine, the first scene loaded.</summary>
	internal static void Boot()
	{
		Engine.Reset();
		Game.runtimeData = new Game.RuntimeData();
		Game.restoreOnResume = Game.floorDataReady = false;
		// Each start's view controller listens to the back key; a fresh start listens once.
		Native.Input.onBackPressed = null;
		Landing_TouchScreenToStartView.onStandBy = null;
		ViewController.block = ViewController.dialogBlock = false;
		iTouch.enable = true;
		RestoreGameplay.isFirstTime = true;
		Application.LoadLevel("BootLoader");
	}

	sealed class Run : IDisposable
	{
		readonly IDisposable server;
		public Run(IDisposable server) => this.server = server;
		public void Dispose()
		{
			Engine.Reset();
			server.Dispose();
			Directory.Delete(Application.persistentDataPath, true);
		}
	}

	public void Dispose() => server.Dispose();

	internal static void Until(Func<bool> condition) => Assert.True(Engine.RunUntil(condition, 30f), "dialog " + DialogTitle() + ", view " + ViewController.currentViewIndex + ", " + string.Join("; ", Engine.errors));

	/// <summary>Waits until the view is on screen and the switch has ended.</summary>
	internal static void UntilView(ViewIndex view) => Until(() => ViewController.currentViewIndex == view && ViewController.switchFlowStep == ViewController.SwitchFlowStep.STAND_BY);

	internal static void Tap(string name)
	{
		GameObject.Find(name).SendMessage("OnTap");
		Engine.Step(1 / 30f);
	}

	static string DialogTitle() => GameObject.Find("PopUpDialog")?.transform.Find("Title").GetComponent<TextMesh>().text;

	/// <summary>Waits for the dialog of that title and taps its button.</summary>
	internal static void Answer(string titleKey, int button)
	{
		Until(() => DialogTitle() == Locale.t(titleKey));
		Tap("DialogButton" + button);
	}

	/// <summary>A first start: touch, sign in with QQ or WeChat, register, and read the messages up to the world map.</summary>
	internal static void SignIn(string platform)
	{
		UntilView(ViewIndex.LANDING_START);
		Tap("TouchToStart");
		Tap(platform);
		Answer("DIALOG_312", 0);
		Answer("DIALOG_24", 0);
		Answer("DIALOG_146", 1);
		UntilView(ViewIndex.WORLDMAP_WORLD_MAP);
	}

	[Fact]
	public void StartSignsInToTheWorldMap()
	{
		UntilView(ViewIndex.LANDING_START);
		Assert.True(BootLoader.missionCompleted);
		Assert.Equal(40, Game.runtimeData.inventoryCardsPool.Count);
		Assert.Same(Game.runtimeData.inventoryCardsPool[6], Game.runtimeData.teamCardsPool[6]);
		SignIn("QQ");
		Assert.Equal(("qq", "player1"), (Game.runtimeData.registrationType, Game.runtimeData.registrationSocialUID));
		Assert.Equal("player1", TencentManager.GetInstance().TC_GetLoginData().openId);
		Assert.Equal(6, Game.runtimeData.user.inventory.cards.Count);
		Assert.NotEmpty(Game.UniqueKey);
		Assert.True(MenuLayer.isShownUI);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SignInCancelledThenNameConfirmed()
	{
		UntilView(ViewIndex.LANDING_START);
		Tap("TouchToStart");
		Tap("QQ");
		// Cancel (enabled after its countdown) leaves the name input, showing the sign-in; its OK registers.
		Until(() => DialogTitle() == Locale.t("DIALOG_312"));
		Engine.RunUntil(() => false, 11f);
		Tap("DialogButton1");
		UntilView(ViewIndex.REGISTER_NAMEINPUT);
		Assert.Equal("player1", GameObject.Find("ListItem0").GetComponent<ScrollMenuOption>().title_TM.text);
		Tap("ListItem1");
		UntilView(ViewIndex.WORLDMAP_WORLD_MAP);
		Assert.Equal("player1", Game.runtimeData.user.name);
		Assert.NotEmpty(Game.UniqueKey);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void WorldMapZonesAndZoneTap()
	{
		SignIn("QQ");
		var view = (WorldMap_WorldMap_View)ViewController.currentView;
		// A new player has the first zone (water) and the story (6) open; the rest lie under clouds.
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, view.dectectionIslands.Select(b => b.zone.zoneId));
		Assert.Equal(new[] { 1, 6 }, view.dectectionIslands.Where(b => !b.cloud_Sprite.renderer.enabled).Select(b => b.zone.zoneId));
		Until(() => view.wwn_progress.GetComponent<TextMesh>().text == "Exploring: water");
		Tap("Zone_1");
		Assert.Equal("water", view.wwn_R.GetComponent<TextMesh>().text);
		Assert.Equal(1, Game.runtimeData.currentZone.zoneId);
		UntilView(ViewIndex.WORLDMAP_STAGE);
		Assert.Empty(Engine.errors);
	}

	static string Message() => GameObject.Find("PopUpDialog")?.transform.Find("Message").GetComponent<TextMesh>().text;

	/// <summary>The zone's stage list, the stage's floor list, and a floor's row tapped.</summary>
	internal static void EnterFromList(int stageRow, int floorRow)
	{
		Tap("Zone_1");
		UntilView(ViewIndex.WORLDMAP_STAGE);
		Tap("ListItem" + stageRow);
		UntilView(ViewIndex.WORLDMAP_FLOOR);
		Tap("ListItem" + floorRow);
	}

	[Fact]
	public void FloorEnteredFromTheStageList()
	{
		SignIn("QQ");
		int stamina = Game.runtimeData.user.currentStamina;
		// The second floor is locked for a new player: the server's message, the list stays, no stamina is spent.
		EnterFromList(0, 1);
		Until(() => Message() == "This floor is locked.");
		Tap("DialogButton0");
		Assert.Equal((ViewIndex.WORLDMAP_FLOOR, stamina), (ViewController.currentViewIndex, Game.runtimeData.user.currentStamina));
		// The first is entered with the player's team and no helper, for its stamina.
		Tap("ListItem0");
		Until(() => Game.runtimeData.inGamePlay && TouchScreen.Ready());
		Assert.Equal((101, stamina - 3), (Game.runtimeData.currentFloor.floorId, Game.runtimeData.user.currentStamina));
		Assert.Equal(new[] { 1, 4, 7, 10, 13 }, Labyrinth.LevelPlayerMonster.Select(m => m.mData.mData.monsterId));
		Assert.Null(GameplayMultiPlayData.instance);
		BattleTests.Leave();
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RaceFloorStartsWithTheRacersTheServerNames()
	{
		SignIn("QQ");
		// The floors before it are cleared with the server.
		foreach (int id in new[] { 101, 102 })
		{
			Game.runtimeData.currentFloor = Game.database.floors[id];
			bool done = false;
			Game.EnterCurrentFloor(() => Game.ClearCurrentFloor(() => done = true), null);
			Until(() => done);
		}
		try
		{
			EnterFromList(0, 2);
			Until(() => Game.runtimeData.inGamePlay && TouchScreen.Ready());
			// The player and the two friends race, each with a bar.
			int[] racers = { Game.runtimeData.user.uid, 2, 3 };
			Assert.Equal(racers, GameplayMultiPlayController.instance._multiPlayerInstances.Select(p => p.uid));
			Assert.Equal(3, UnityEngine.Object.FindObjectsOfType(typeof(ProgressBar)).Length);
			Assert.Empty(Engine.errors);
		}
		finally
		{
			GameplayMultiPlayData.instance = null;
			BattleTests.Leave();
		}
	}

	[Fact]
	public void NavigationThroughViewsKeysAndDialogs()
	{
		UntilView(ViewIndex.LANDING_START);
		// The back key on the title screen asks to quit each time; Cancel closes the question.
		for (int i = 0; i < 2; i++)
		{
			Input.PressKey(KeyCode.Escape);
			Until(() => GameObject.Find("DialogButton1") != null);
			Tap("DialogButton1");
			Until(() => GameObject.Find("PopUpDialog") == null);
		}
		SignIn("QQ");
		Game.runtimeData.luckyDrawType = Game.RuntimeData.LuckyDrawType.DIAMOND;
		Game.runtimeData.afterLuckyDrawView = ViewIndex.WORLDMAP_WORLD_MAP;
		bool drawn = false;
		Game.LuckyDraw("diamond", 2, () => drawn = true, null, false, null);
		Until(() => drawn);

		// The draw result: its left button offers a share, whose Cancel drops the pending share.
		ViewController.SwitchView(ViewIndex.SHOP_DRAWCARDS_RESULT);
		UntilView(ViewIndex.SHOP_DRAWCARDS_RESULT);
		Assert.Equal(Locale.t("LABEL_TC_38"), GameObject.Find("MenuTitleBar").transform.Find("Title").GetComponent<TextMesh>().text);
		TencentManager.successAction = () => { };
		ViewController.LeftPressed();
		Answer("DIALOG_274", 2);
		Assert.Null(TencentManager.successAction);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DailyUpdateAndAMissingSignInApp()
	{
		SignIn("WeChat");
		// A new day: the update, then the messages again up to the world map.
		Assert.True(Core.DailyUpdate(true));
		Answer("DIALOG_DAILY_UPDATE_TITLE", 0);
		Answer("DIALOG_24", 0);
		// The seven-day calendar, on its first day.
		Until(() => UnityEngine.Object.FindObjectsOfType(typeof(Calendar_Prefab)).FirstOrDefault() != null);
		Assert.Equal(1, Game.getSevenDaysMessage.data.currentDay);
		Tap("DialogButton0");
		Answer("DIALOG_146", 1);
		UntilView(ViewIndex.WORLDMAP_WORLD_MAP);

		// WeChat was removed from the device: the next update says so, and the next start offers the sign-in choice at once.
		Environment.SetEnvironmentVariable("TENCENT_APPS_INSTALLED", "qq");
		Assert.True(Core.DailyUpdate(true));
		Answer("LABEL_TC_51", 0);
		Core.Restart();
		UntilView(ViewIndex.LANDING_START);
		Assert.NotNull(GameObject.Find("WeChat"));
		Assert.Null(GameObject.Find("TouchToStart"));
		Assert.Empty(Engine.errors);
	}
}
