using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game from its first scene through the engine loop, against the server stand-in, with the touch
// screen's taps sent to the tapped objects as the host does.
public class StartTests : IDisposable
{
	readonly IDisposable server;

	public StartTests()
	{
		var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		listener.Start();
		int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		server = Program.Start(port);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "start-tests", Guid.NewGuid().ToString("N")));
		Environment.SetEnvironmentVariable("TENCENT_APPS_INSTALLED", null);
		PlayerPrefs.Reload();
		Engine.Reset();
		Core.Config.API_Base_URL = "http://127.0.0.1:" + port + "/";
		Game.runtimeData = new Game.RuntimeData();
		// Each start's view controller listens to the back key; a fresh start listens once.
		Native.Input.onBackPressed = null;
		Landing_TouchScreenToStartView.onStandBy = null;
		Application.LoadLevel("BootLoader");
	}

	public void Dispose()
	{
		Engine.Reset();
		server.Dispose();
	}

	static void Until(Func<bool> condition) => Assert.True(Engine.RunUntil(condition, 30f), "dialog " + DialogTitle() + ", view " + ViewController.currentViewIndex + ", " + string.Join("; ", Engine.errors));

	static void Tap(string name)
	{
		GameObject.Find(name).SendMessage("OnTap");
		Engine.Step(1 / 30f);
	}

	static string DialogTitle() => GameObject.Find("PopUpDialog")?.transform.Find("Title").GetComponent<TextMesh>().text;

	/// <summary>Waits for the dialog of that title and taps its button.</summary>
	static void Answer(string titleKey, int button)
	{
		Until(() => DialogTitle() == Locale.t(titleKey));
		Tap("DialogButton" + button);
	}

	/// <summary>A first start: touch, sign in with QQ or WeChat, register, and read the messages up to the world map.</summary>
	static void SignIn(string platform)
	{
		Until(() => ViewController.currentViewIndex == ViewIndex.LANDING_START && ViewController.switchFlowStep == ViewController.SwitchFlowStep.STAND_BY);
		Tap("TouchToStart");
		Tap(platform);
		Answer("DIALOG_312", 0);
		Answer("DIALOG_24", 0);
		Answer("DIALOG_146", 1);
		Until(() => ViewController.currentViewIndex == ViewIndex.WORLDMAP_WORLD_MAP);
	}

	[Fact]
	public void StartSignsInToTheWorldMap()
	{
		Until(() => BootLoader.missionCompleted);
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
}
