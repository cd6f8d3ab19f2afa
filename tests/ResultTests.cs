using System;
using UnityEngine;
using Xunit;

// The battle result: Core.GamePlayVictory reports a won floor and its result steps run on taps (the share offer among
// them), ending on the world map.
public class ResultTests
{
	static string Text(string name, string child = null)
	{
		Transform t = GameObject.Find(name).transform;
		return (child == null ? t : t.Find(child)).GetComponent<TextMesh>().text;
	}

	[Fact]
	public void ResultStepsRunOnTapsToWorldMap()
	{
		int port = StartTests.FreePort();
		using (Program.Start(port))
		{
			Engine.Reset();
			ViewController.dialogBlock = false;	// no dialog is left from an earlier test's scene
			Core.Config.API_Base_URL = "http://127.0.0.1:" + port + "/";
			Game.UniqueKey = string.Empty;
			Game.runtimeData = new Game.RuntimeData { registrationType = "qq", registrationSocialUID = "result-" + port, registrationSocialName = "Tester" };
			Application.LoadLevel("BootLoader");
			Assert.True(Engine.RunUntil(() => BootLoader.missionCompleted, 10f));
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

			// The share offer tells the waves the team made it through; its Cancel goes on.
			Assert.True(tapUntil("TouchHandler", () => GameObject.Find("PopUpDialog") != null));
			Assert.Equal("I made it through 3 waves!", Text("PopUpDialog", "Message"));
			GameObject.Find("DialogButton2").SendMessage("OnTap");
			Assert.True(Engine.RunUntil(() => GameObject.Find("PopUpDialog") != null && Text("PopUpDialog", "Title") == "You earned 5 friend points.", 20f));
			GameObject.Find("DialogButton0").SendMessage("OnTap");
			Assert.True(Engine.RunUntil(() => ViewController.currentViewIndex == ViewIndex.WORLDMAP_WORLD_MAP, 20f));
			Assert.Empty(Engine.errors);
		}
	}
}
