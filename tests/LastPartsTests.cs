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

	// A battle still going is left, so that its skills and the race end with it.
	static void Leave()
	{
		if (Game.runtimeData.inGamePlay)
			RestoreGameplay.End(false, true, false);
		Engine.RunUntil(() => !Game.runtimeData.inGamePlay, 5);
	}

	static readonly (int, int)[] bigCombos = { (12, 6), (13, 6), (14, 6), (18, 1), (19, 1), (20, 1), (24, 2), (25, 2), (26, 2) };

	[Fact]
	public void RaceFloorBarsRankAndRestore()
	{
		// The local player (uid 0) races two others, whose progress the race reports.
		GameplayMultiPlayData.instance = new GameplayMultiPlayData(0, 7, 8);
		try
		{
			BattleTests.Enter(101, 1, 4, 1, 7, 10, 13);
			GameplayMultiPlayController race = GameplayMultiPlayController.instance;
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
			Assert.InRange(progress, 0.02f, 0.5f);
			Assert.Equal(progress, self.progress);
			Assert.Equal(new[] { 8, 0, 7 }, ProgressBarController.instance.sortedMultiPlayerDatas.Select(p => p.uid));
			Assert.Equal(1.5f * progress, self.bar.fill_T.localScale.x, 3);
			Assert.Equal(Locale.t("DIALOG_355", "@num", 2, "@2num", 90 - (int)(progress * 100)), ExtraInfoHandler.instance.GetComponentInChildren<TextMesh>().text);

			// The race is saved with the battle: restored, the local bar stands where it stood.
			BattleTests.Resume(Game.runtimeData.gamePlayData);
			Engine.RunUntil(() => false, 0.3f);
			Assert.Equal(progress, GameplayMultiPlayController.instance._multiPlayerInstances[0].progress, 4);
			Assert.Equal(3, UnityEngine.Object.FindObjectsOfType(typeof(ProgressBar)).Length);
			Assert.Empty(Engine.errors);
		}
		finally
		{
			GameplayMultiPlayData.instance = null;
			Leave();
		}
	}
}
