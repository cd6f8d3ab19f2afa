using System;
using UnityEngine;
using Xunit;

// The battle result: Core.GamePlayVictory reports a won floor and its result steps run on taps, ending on the world map.
public class ResultTests
{
	static string Text(string name, string child = null)
	{
		Transform t = GameObject.Find(name).transform;
		return (child == null ? t : t.Find(child)).GetComponent<TextMesh>().text;
	}

	// Until the BootLoader scene is in main: Core with its view controller, menu layer and global prefabs as the boot
	// builds them.
	static void Boot()
	{
		var coreObject = new GameObject("Core");
		coreObject.SetActive(false);
		Core core = coreObject.AddComponent<Core>();
		core.importGlobalPrefab = Resources.Load("Global/GlobalPrefab", typeof(GlobalPrefab)) as GlobalPrefab;
		core.menulayer = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Global/MenuLayer"))).GetComponent<MenuLayer>();
		core.viewController = new GameObject("ViewController").AddComponent<ViewController>();
		Func<string, Transform> area = name => { var t = new GameObject(name).transform; t.parent = core.viewController.transform; return t; };
		core.viewController.standByViewsArea_T = area("StandByViews");
		core.viewController.overlayLayer_T = area("OverlayViews");
		core.viewController.currentViewLayer_T = area("CurrentView");
		core.viewController.cacheObjectsArea_T = area("CachedObjects");
		core.viewController.preloadedView = new ViewController.PreloadedView { worldMap_worldMap = Resources.Load("WorldMap/WorldMap_VP") as GameObject };
		coreObject.SetActive(true);
	}

	[Fact]
	public void ResultStepsRunOnTapsToWorldMap()
	{
		var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		listener.Start();
		int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		using (Program.Start(port))
		{
			Engine.Reset();
			Core.Config.API_Base_URL = "http://127.0.0.1:" + port + "/";
			Game.UniqueKey = string.Empty;
			Game.runtimeData = new Game.RuntimeData { registrationType = "qq", registrationSocialUID = "result-" + port, registrationSocialName = "Tester" };
			Boot();
			bool done = false;
			Game.Login(() => done = true, false, null);
			Assert.True(Engine.RunUntil(() => done, 10f));

			// Floor 101 with a stranger's help: 398 coins and 60 exp (level 1 to 2, 10 exp into it), 50 coins and two cards dropped.
			Game.SetCurrentZone(1);
			Game.runtimeData.currentStage = Game.runtimeData.currentZone.stages[0];
			Game.runtimeData.currentFloor = Game.database.floors[101];
			Game.runtimeData.currentSelectedHelper = new Helper { uid = 4, name = "Wanderer", anonymous = 1 };
			done = false;
			Game.EnterCurrentFloor(() => done = true, null);
			Assert.True(Engine.RunUntil(() => done, 10f));
			Game.runtimeData.dataBeforeGamePlay = new Game.RuntimeData.DataBeforeGamePlay();
			Core.GamePlayVictory();

			Assert.True(Engine.RunUntil(() => GameObject.Find("LevelupAnimation(Clone)") != null && Text("LevelupAnimation(Clone)", "Title") != "", 20f));
			Assert.Equal(("Level up! You are level 2.", "+398"), (Text("LevelupAnimation(Clone)", "Title"), Text("GoldGain")));
			GameObject.Find("LevelupAnimation(Clone)").SendMessage("OnTap");
			Func<string, Func<bool>, bool> tapUntil = (name, reached) => Engine.RunUntil(() => { GameObject.Find(name)?.SendMessage("OnTap"); return reached(); }, 20f);
			Assert.True(tapUntil("TouchHandler", () => GameObject.Find("Loot2") != null && Text("Loot2") != "?"));
			Assert.Equal(("2", "10 / 100", "+60"), (Text("Level"), Text("Exp"), Text("ExpGain")));
			Assert.Equal(("50 Coins", "Evolve Elemental Lv1", "Water Sprite Lv1"), (Text("Loot0"), Text("Loot1"), Text("Loot2")));

			Assert.True(tapUntil("TouchHandler", () => GameObject.Find("PopUpDialog") != null));
			Assert.Equal("You earned 5 friend points.", Text("PopUpDialog", "Title"));
			GameObject.Find("DialogButton0").SendMessage("OnTap");
			Assert.True(Engine.RunUntil(() => ViewController.currentViewIndex == ViewIndex.WORLDMAP_WORLD_MAP, 20f));
			Assert.Empty(Engine.errors);
		}
	}
}
