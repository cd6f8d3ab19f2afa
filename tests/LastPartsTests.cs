using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tutorial, the resume of a battle, the race floor and the battle's last visual pieces, each from the start.
public class LastPartsTests
{
	static LastPartsTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "last-parts-tests"));
	}

	static readonly (int, int)[] bigCombos = { (12, 6), (13, 6), (14, 6), (18, 1), (19, 1), (20, 1), (24, 2), (25, 2), (26, 2) };

	static string BoardElements() => string.Concat(Puzzle.instance.puzzleGems.Select(g => g.element));

	[Fact]
	public void NewPlayersTutorial()
	{
		using (StartTests.Start())
		try
		{
			// A new player of a tutorial build: the sign-in leads straight to the world map, whose first step points at the story tower.
			Environment.SetEnvironmentVariable("GAME_TUTORIAL", "1");
			StartTests.UntilView(ViewIndex.LANDING_START);
			StartTests.Tap("TouchToStart");
			StartTests.Tap("QQ");
			StartTests.Answer("DIALOG_312", 0);
			StartTests.UntilView(ViewIndex.WORLDMAP_WORLD_MAP);
			StartTests.Until(() => Arrow.instance != null);
			StartTests.Tap("Zone_6");
			// The floor, team and helper of the tutorial's text files; the in-battle tutorial sets the waves.
			StartTests.Until(() => Tutorial.instance is NewTutorial1v2 && Labyrinth.isDuringBattlePhase);
			var tutorial = (NewTutorial1v2)Tutorial.instance;
			Assert.Equal((6, "First Steps", TutorialController.Step.PHASE1_GAMEPLAY), (Game.runtimeData.currentZone.zoneId, Game.runtimeData.currentFloor.name, TutorialController.currentStep));
			Assert.Equal(new[] { 3, 6, 9, 11, 14, 12 }, Labyrinth.LevelPlayerMonster.Select(m => m.mData.mData.monsterId));
			Assert.Equal(new[] { 288, 289 }, Labyrinth.BattleZoneEnemy.Select(e => e.mData.mData.monsterId));
			// A drag is shown on the fixed board, which is then put back for the player; only the shown gem may be taken.
			StartTests.Answer("TUTORIAL_TC_20", 0);
			StartTests.Until(() => tutorial.step == 9);
			Assert.Equal("324133315213526161313416323313", BoardElements());
			BattleTests.Drag(14, 13, 12);
			Assert.Equal(9, tutorial.step);
			// The move clears a column, refilled from the fixed drops (2, 1, 6), and kills the first enemy.
			BattleTests.Drag(15, 14, 13);
			Assert.Equal("324133315213562661323416323313", BoardElements());
			Assert.True(Labyrinth.BattleZoneEnemy[0].isDead && !Labyrinth.BattleZoneEnemy[1].isDead);
			StartTests.Answer("TUTORIAL_TC_21", 0);
			StartTests.Until(() => tutorial.step == 16);
			BattleTests.Drag(14, 15, 16);
			StartTests.Answer("TUTORIAL_TC_22", 0);
			StartTests.Until(() => tutorial.step == 27);
			BattleTests.Drag(3, 4, 5, 11, 17);
			// The second wave; one swap makes a line of five water gems, whose attack reaches all three.
			StartTests.Answer("TUTORIAL_TC_24", 0);
			Assert.Equal(new[] { 77, 79, 81 }, Labyrinth.BattleZoneEnemy.Select(e => e.mData.mData.monsterId));
			BattleTests.Drag(16, 17);
			// The third wave: the board waits while the leader's skill, ready now, is used.
			StartTests.Answer("TUTORIAL_TC_23", 0);
			Assert.Equal((287, 0), (Labyrinth.BattleZoneEnemy[0].mData.mData.monsterId, Labyrinth.LevelPlayerMonster[0].mData.currentActiveSkillRound));
			Labyrinth.LevelPlayerMonster[0].SendMessage("OnTap");
			StartTests.Answer("TUTORIAL_TC_25", 0);
			// The guardian rises in its true form; after the last words the player has the board to itself.
			StartTests.Answer("TUTORIAL_TC_26", 0);
			Assert.Equal((1, 430000f), (Labyrinth.BattleZoneEnemy[0].evolved, Labyrinth.BattleZoneEnemy[0].mData.mCurrentHP));
			Assert.True(tutorial.step == 40 && !GUILibObject.blockControlMaskC.enabled && !Puzzle.instance.useFixedDrop);
			// That form is far beyond a new team; worn down to its last HP, it falls to the next combo.
			Labyrinth.BattleZoneEnemy[0].mData.mCurrentHP = 1;
			BattleTests.Board(bigCombos);
			BattleTests.Drag(5, 4);
			// The victory moves the tutorial on: back on the world map, the story goes on to the name.
			StartTests.UntilView(ViewIndex.WORLDMAP_WORLD_MAP);
			StartTests.Until(() => GameObject.Find("PopUpDialog")?.transform.Find("Message").GetComponent<TextMesh>().text == Locale.t("TUTORIAL_TC_7"));
			Assert.Equal(TutorialController.Step.PHASE2_SELECT_TOWER, TutorialController.currentStep);
			// Next: the name input, whose OK leads back to the world map at the next step.
			StartTests.Tap("DialogButton0");
			StartTests.UntilView(ViewIndex.REGISTER_NAMEINPUT);
			StartTests.Tap("ListItem1");
			StartTests.UntilView(ViewIndex.WORLDMAP_WORLD_MAP);
			StartTests.Answer("TUTORIAL_63", 0);
			Assert.Equal(TutorialController.Step.PHASE2_GAMEPLAY, TutorialController.currentStep);
			Assert.Empty(Engine.errors);
			// The story floor entered from its list is a fresh battle, not the tutorial's kept one (a floor hash error).
			StartTests.Tap("Zone_6");
			StartTests.UntilView(ViewIndex.WORLDMAP_STORYLIST);
			StartTests.Tap("ListItem0");
			StartTests.Answer("TUTORIAL_TC_27", 0);
			Assert.Equal(0, RestoreGameplay.protectedData.errorCode);
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_TUTORIAL", null);
			Game.tutorialMode = false;
			TutorialController.currentStep = 0;
			BattleTests.Leave();
		}
	}

	[Fact]
	public void InterruptedBattleResumedAtTheNextStart()
	{
		using (StartTests.Start())
		try
		{
			StartTests.SignIn("QQ");
			// The first floor entered as its view enters it: the server's waves and hash, then the battle.
			Floor floor = Game.database.floors[101];
			(Game.runtimeData.currentZone, Game.runtimeData.currentStage, Game.runtimeData.currentFloor) = (Game.database.zones[1], floor.stage, floor);
			Game.EnterCurrentFloor(() => ViewController.SwitchView(() => { Core.gamePlayDataReady = true; Core.GamePlayEnter(); }), null);
			StartTests.Until(() => Game.runtimeData.inGamePlay && TouchScreen.Ready());
			BattleTests.Board((24, 2), (25, 2), (26, 2));
			BattleTests.Drag(5, 4);
			string state = BattleTests.State();
			// The device sends the game to the background and ends it; started again, the account signs in and its
			// battle is back as it was.
			Engine.ApplicationPause(true);
			StartTests.Boot();
			StartTests.UntilView(ViewIndex.LANDING_START);
			StartTests.Tap("TouchToStart");
			StartTests.Tap("QQ");
			StartTests.Answer("DIALOG_ACCOUNT_EXISTS_TITLE", 0);
			StartTests.Answer("DIALOG_24", 0);
			StartTests.Answer("DIALOG_146", 1);
			StartTests.Until(() => Game.runtimeData.inGamePlay && TouchScreen.Ready());
			Assert.Equal(state, BattleTests.State());
			// And it can be finished: won with big combos, the floor is cleared with the server and the kept battle forgotten.
			for (int round = 0; round < 20 && Game.runtimeData.inGamePlay; round++)
			{
				BattleTests.Board(bigCombos);
				BattleTests.Drag(5, 4);
			}
			StartTests.Until(() => Game.runtimeData.clearFloorData != null && !Game.restoreOnResume && !PlayerPrefs.HasKey("GAME_STATE"));
			Assert.Empty(Engine.errors);
		}
		finally
		{
			BattleTests.Leave();
		}
	}

	[Fact]
	public void BattlePiecesJoined()
	{
		try
		{
			// Held down, the boss's face brings up its description; the finger lifted, it goes.
			BattleTests.Enter(102, 1, 4, 1, 7, 10, 13);
			while (Game.runtimeData.currentWaveIndex == 0)
			{
				BattleTests.Board(bigCombos);
				BattleTests.Drag(5, 4);
			}
			StartTests.Answer("The sea dragon wakes.", 0);
			Input.touches = new[] { new Touch { phase = TouchPhase.Stationary } };
			Labyrinth.BattleZoneEnemy[0].monsterFaceT.SendMessage("OnLongTap");
			Func<string> shown = () => string.Join("|", UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)).Cast<TextMesh>().Where(t => t.renderer != null && t.renderer.enabled).Select(t => t.text));
			Engine.RunUntil(() => false, 0.5f);
			Assert.Contains("|Sea Dragon|" + Locale.t("LABEL_447") + ": 80|", shown());
			Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
			Engine.Step(1 / 30f);
			Input.touches = new Touch[0];
			Engine.RunUntil(() => false, 0.5f);
			Assert.DoesNotContain("Sea Dragon", shown());

			// A team swapped in rises into the old one's places, which sinks away.
			PlayerMonsterInstance[] oldTeam = Labyrinth.LevelPlayerMonster.ToArray();
			Vector3 leaderPlace = oldTeam[0].myT.position;
			SkillInstance.ClearAllSkills();
			SkillInstance.ReInitSkills(new[] { new Card(2, 10), new Card(5, 10) });
			Engine.RunUntil(() => false, 0.5f);
			Assert.True(Labyrinth.LevelPlayerMonster[0].myT.position.y < leaderPlace.y && oldTeam[0] != null);
			Engine.RunUntil(() => false, 1.5f);
			Assert.True(oldTeam.All(pm => pm == null) && Labyrinth.LevelPlayerMonster[0].myT.position == leaderPlace);
			Assert.Equal(new[] { 2, 5 }, Labyrinth.LevelPlayerMonster.Select(pm => pm.mData.mData.monsterId));

			// The Sea Dragon fuses with the Water Knight (the combined skill of the data): the cut-in of the monsters
			// plays, the team is rebuilt with the new monster, whose icon the cut-in's energy lights.
			BattleTests.Enter(101, 1, 3, 2, 4, 7);
			PlayerMonsterInstance dragon = Labyrinth.LevelPlayerMonster[0], knight = Labyrinth.LevelPlayerMonster[1];
			dragon.activeSkill = new MonstersIntegrationAS(0, 21);
			dragon.mData.currentActiveSkillRound = 0;
			dragon.SendMessage("OnTap");
			Assert.True(Engine.RunUntil(() => UnityEngine.Object.FindObjectsOfType(typeof(CutInGroup)).Length == 5, 1));
			Assert.True(Engine.RunUntil(() => UnityEngine.Object.FindObjectsOfType(typeof(CutInChangeToIconEffect)).FirstOrDefault() != null, 10));
			Assert.True(Engine.RunUntil(() => dragon == null && knight == null && MixMonstersAnimation.instance == null, 5));
			Assert.Equal(new[] { 3, 4, 7 }, Labyrinth.LevelPlayerMonster.Select(pm => pm.mData.mData.monsterId));
			Assert.True(Labyrinth.LevelPlayerMonster.All(pm => pm.playerMonsterR.enabled) && GUILibObject._enableGUIButtonCounter >= 0);
			Assert.Empty(Engine.errors);
		}
		finally
		{
			BattleTests.Leave();
		}
	}

	[Fact]
	public void RaceFloorBarsRankAndRestore()
	{
		// The local player (uid 0) races two others, whose progress the race reports.
		GameplayMultiPlayData.instance = new GameplayMultiPlayData(0, 7, 8);
		try
		{
			BattleTests.Enter(101, 1, 4, 1, 7, 10, 13);
			GameplayMultiPlayController race = GameplayMultiPlayController.instance;
			Assert.Equal(0f, ProgressController.instance.progress);
			race.UpdateProgress(7, 0.9f);
			race.UpdateProgress(8, 0.01f);
			while (Game.runtimeData.currentWaveIndex == 0)
			{
				BattleTests.Board(bigCombos);
				BattleTests.Drag(5, 4);
			}
			BattleTests.Board((24, 2), (25, 2), (26, 2));
			BattleTests.Drag(5, 4);
			Engine.RunUntil(() => false, 0.3f);
			// The next move's end tells the standing the bars show.
			BattleTests.Board();
			BattleTests.Drag(5, 4);
			SingleMultiPlayerInstance self = race._multiPlayerInstances[0];
			float progress = ProgressController.instance.progress;
			// The second wave of two: half the floor and the share of the wave's HP taken.
			Assert.InRange(progress, 0.52f, 0.99f);
			Assert.Equal(progress, self.progress);
			Assert.Equal(new[] { 8, 0, 7 }, ProgressBarController.instance.sortedMultiPlayerDatas.Select(p => p.uid));
			Assert.Equal(1.5f * progress, self.bar.fill_T.localScale.x, 3);
			Assert.Equal(Locale.t("DIALOG_355", "@num", 2, "@2num", 90 - (int)(progress * 100)), ExtraInfoHandler.instance.GetComponentInChildren<TextMesh>().text);

			// The race is saved with the battle: restored, the local bar stands where it stood.
			BattleTests.Resume(Game.runtimeData.gamePlayData);
			Engine.RunUntil(() => false, 0.3f);
			Assert.Equal(progress, GameplayMultiPlayController.instance._multiPlayerInstances[0].progress, 4);
			Assert.Equal(3, UnityEngine.Object.FindObjectsOfType(typeof(ProgressBar)).Length);
			// The floor won, the local racer stands at the end and has finished first.
			self = GameplayMultiPlayController.instance._multiPlayerInstances[0];
			for (int round = 0; round < 20 && Game.runtimeData.inGamePlay; round++)
			{
				BattleTests.Board(bigCombos);
				BattleTests.Drag(5, 4);
			}
			Assert.Equal((1f, 100), (self.progress, self.winRank));
			Assert.Empty(Engine.errors);
		}
		finally
		{
			GameplayMultiPlayData.instance = null;
			BattleTests.Leave();
		}
	}
}
