using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Battles entered through Core.GamePlayEnter on floors of the data, played with scripted finger paths on the board.
public partial class BattleTests
{
	static BattleTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "battle-tests"));
	}

	// Core with its menu layer, then the floor entered with a team of these monsters at level 10 (without their
	// leader skills).
	internal static void Enter(int floorId, int zoneId, params int[] monsters)
	{
		Enter(floorId, zoneId, null, monsters.Select(m => new Card(m, 10) { leaderSkill = new LeaderSkill(0) }).ToArray());
	}

	// The same with these cards, the first one leading, and a friend's helper card if given.
	internal static void Enter(int floorId, int zoneId, Card helper, params Card[] team)
	{
		Leave();
		Engine.Reset();
		RestoreGameplay.isFirstTime = true;
		Game.restoreOnResume = false;
		Game.floorDataReady = true;
		Floor floor = Game.database.floors[floorId];
		Game.runtimeData = new Game.RuntimeData { user = new User(), currentZone = Game.database.zones[zoneId], currentStage = floor.stage, currentFloor = floor, currentFloorHash = "hash-" + floorId,
			currentSelectedHelper = helper == null ? null : new Helper { helperCard = helper } };
		for (int i = 0; i < team.Length; i++)
			Game.runtimeData.user.currentTeam.cards[i] = team[i];
		var go = new GameObject("Core");
		go.SetActive(false);
		var core = go.AddComponent<Core>();
		core.viewController = go.AddComponent<ViewController>();
		core.menulayer = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Global/MenuLayer"))).GetComponent<MenuLayer>();
		core.importGlobalPrefab = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Global/GlobalPrefab"))).GetComponent<GlobalPrefab>();
		go.SetActive(true);
		Engine.Step(1 / 30f);
		Core.gamePlayDataReady = true;
		Core.GamePlayEnter();
		Assert.True(Engine.RunUntil(() => Game.runtimeData.inGamePlay && TouchScreen.Ready(), 20));
	}

	// A battle still going is left, so that its skills (and their handlers on the static events) end with it.
	internal static void Leave()
	{
		if (Game.runtimeData != null && Game.runtimeData.inGamePlay)
		{
			RestoreGameplay.End(false, true, false);
			Engine.RunUntil(() => !Game.runtimeData.inGamePlay, 5);
		}
	}

	// A board without runs (no cell shares its element with its right or lower neighbour), then the cells given.
	internal static PuzzleGem[] Board(params (int cell, int element)[] cells)
	{
		PuzzleGem[] gems = Puzzle.instance.puzzleGems;
		for (int i = 0; i < 30; i++)
			gems[i].element = 1 + (i % 6 + 2 * (i / 6)) % 5;
		foreach (var (cell, element) in cells)
			gems[cell].element = element;
		return gems;
	}

	// A member's hit on an enemy with its attack times factor (the combo factor and skills).
	internal static float Hit(PlayerMonsterInstance pm, EnemyInstance e, float factor)
	{
		return Element.CountElementEffectDamage(pm.mData.mAttack * factor, pm.mData.mElement, e.mData.mElement) - e.mData.mDefence;
	}

	// Checked on every frame of the rounds played by Drag.
	internal static Action watch;

	class Watcher : MonoBehaviour
	{
		void Update() => watch?.Invoke();
	}

	// The finger along the cells as the host's drag line hands it over; the round is played out.
	internal static void Drag(params int[] path)
	{
		GameObject watcher = new GameObject("Watcher");
		watcher.AddComponent<Watcher>();
		Assert.True(TouchScreen.Drag(path));
		UnityEngine.Object.Destroy(watcher);
	}

	[Fact]
	public void BattleFromCoreToVictoryAndDefeat()
	{
		MenuLayer.dataUpdateBlock = false;
		Enter(201, 2, 4, 1);
		Assert.True(Puzzle.instance.boardT.gameObject.activeInHierarchy && Puzzle.instance.puzzleGems.All(g => g.myR.enabled));
		PlayerMonsterInstance fire = Labyrinth.LevelPlayerMonster[0], water = Labyrinth.LevelPlayerMonster[1];
		EnemyInstance fireEnemy = Labyrinth.BattleZoneEnemy[0], woodEnemy = Labyrinth.BattleZoneEnemy[1];
		int woodCD = woodEnemy.mData.mReadyRound;
		// Water runs in row 3; dragging the fire gem from column 3 to 2 makes a fire run in row 4: two combos, x1.25.
		Board((18, 1), (19, 1), (20, 1), (24, 2), (25, 2), (27, 2));
		Drag(27, 26);
		Assert.Equal((1, 2), (Puzzle.timeGemMovedThisMoveGem, Puzzle.protectedData.comboTextCounter));
		// Fire hits the wood enemy and water the fire enemy, each 1.5 times for the better element.
		Assert.Equal(woodEnemy.mData.mMaxHP - Hit(fire, woodEnemy, 1.25f), woodEnemy.mData.mCurrentHP, 1);
		Assert.Equal(fireEnemy.mData.mMaxHP - Hit(water, fireEnemy, 1.25f), fireEnemy.mData.mCurrentHP, 1);
		Assert.Equal(woodCD == 1 ? woodEnemy.mData.mTotalReadyRound : woodCD - 1, woodEnemy.mData.mReadyRound);
		// Moves without combos until the boss of the second wave has hit the team, then big combos to the end.
		float hp = -1;
		for (int round = 0; round < 20 && Game.runtimeData.inGamePlay; round++)
		{
			if (hp < 0 && Game.runtimeData.currentWaveIndex == 1)
				hp = PlayerData.mCurrentHP;
			bool combos = hp < 0 || PlayerData.mCurrentHP < hp;
			Board(combos ? new[] { (18, 1), (19, 1), (20, 1), (24, 2), (25, 2), (26, 2) } : new (int, int)[0]);
			Drag(5, 4);
		}
		Assert.True(fireEnemy.isDead && woodEnemy.isDead && PlayerData.mCurrentHP < hp);
		Assert.True(Engine.RunUntil(() => MenuLayer.dataUpdateBlock, 10));
		Assert.Equal((1, 2), (RestoreGameplay.gameState, Game.runtimeData.currentWaveIndex));

		// A lone level-10 member that never makes a combo falls to the first floor's enemies.
		var log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			Enter(101, 1, 16);
			var damage = (PlayerGetDamageDisplay)UnityEngine.Object.FindObjectsOfType(typeof(PlayerGetDamageDisplay))[0];
			for (int round = 0; round < 30 && Game.runtimeData.inGamePlay; round++)
			{
				float before = PlayerData.mCurrentHP;
				Board();
				Drag(5, 4);
				// The damage number counts the hits of the enemies' round together (both enemies hit in some rounds).
				if (PlayerData.mCurrentHP < before && PlayerData.mCurrentHP > 0)
					Assert.Equal(PlayerData.mCurrentHP - before, damage.aimDisplay);
			}
			Assert.Equal(0, PlayerData.mCurrentHP);
			Assert.True(Engine.RunUntil(() => log.ToString().Contains("Enter Gameplay defat"), 10));
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Empty(Engine.errors);
	}

	// The battle's state as saved: board, team HP, the standing enemies' whole HP and countdowns, statuses and skill cooldowns.
	internal static string State()
	{
		return string.Join(",", Puzzle.instance.puzzleGems.Select(g => g.element * 10 + g.gemLv)) + " hp " + PlayerData.mCurrentHP
			+ " enemies " + string.Join(" ", Labyrinth.BattleZoneEnemy.Where(e => !e.isDead).Select(e => (int)e.mData.mCurrentHP + "/" + e.mData.mReadyRound))
			+ " status " + string.Join(" ", Labyrinth.status.Take(Labyrinth.statusCounter).Select(s => s.id + "/" + s.turnLeft))
			+ " cd " + string.Join(" ", Labyrinth.LevelPlayerMonster.Select(m => m.mData.currentActiveSkillRound));
	}

	// The battle is left and entered again later with this save, as when the game is started again.
	internal static void Resume(string save)
	{
		RestoreGameplay.End(false, true, false);
		Assert.True(Engine.RunUntil(() => !Game.runtimeData.inGamePlay, 5));
		Game.floorDataReady = false;
		Game.runtimeData.gamePlayData = save;
		Core.gamePlayDataReady = true;
		Core.GamePlayEnter();
		Assert.True(Engine.RunUntil(() => Game.runtimeData.inGamePlay && TouchScreen.Ready(), 20));
	}

	[Fact]
	public void SavedBattleRestoredOrRefused()
	{
		Enter(201, 2, 4, 1);
		Labyrinth.instance.AddStatus(new CombineDragonDamage_ASStatus(5, 1, Labyrinth.LevelPlayerMonster[0]), true);
		Board((24, 1), (25, 1), (26, 1));
		Drag(5, 4);
		string saved = Game.runtimeData.gamePlayData, before = State();
		Resume(saved);
		Assert.Equal(before, State());
		// A save changed by hand fails its checksum, one of another floor's battle its session hash: both are
		// refused with the floor hash error, and the floor starts afresh.
		foreach (string floorHash in new[] { "hash-201", "hash-other" })
		{
			Game.runtimeData.currentFloorHash = floorHash;
			Resume(floorHash == "hash-201" ? "9" + saved.Substring(1) : saved);
			Assert.Equal(RestoreGameplay.FLOORHASHERROR, RestoreGameplay.protectedData.errorCode);
			Assert.True(Labyrinth.statusCounter == 0 && Labyrinth.BattleZoneEnemy.All(e => e.mData.mCurrentHP == e.mData.mMaxHP));
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void BattleVisualsJoined()
	{
		// Zone 4's theme is the tower; a water, a fire and a heart combo every round until the floor is won.
		Enter(101, 4, 4, 1, 7, 10, 13);
		Assert.IsType<TopOfTower>(MyTerrain.instance);
		// Below a fifth of its HP the team's screen flashes red.
		Labyrinth.instance.ApplyEffectToPlayer(-0.9f * PlayerData.mMaxHP);
		Assert.True(((FlashPlan)UnityEngine.Object.FindObjectsOfType(typeof(FlashPlan)).FirstOrDefault()).enabled);
		Labyrinth.instance.ApplyEffectToPlayer(PlayerData.mMaxHP);
		var seen = new System.Collections.Generic.HashSet<string>();
		float healed = 0, healShown = 0;
		SkillInstance.getAlterPlayerHPEvent += change => { if (change > 0) (healed, healShown) = (change, Labyrinth.playerHealingDisplayHandler.aimDisplay); };
		Func<string, GameObject> find = GameObject.Find;
		watch = () =>
		{
			if (BattleText.instance.comboText.renderer.enabled && BattleText.instance.comboText.text_tktm.text == "3") seen.Add("combo text");
			if (UnityEngine.Object.FindObjectsOfType(typeof(MagicBall)).Length > 0) seen.Add("magic balls");
			if (Labyrinth.playerHealingDisplayHandler.myR.enabled && Labyrinth.playerHealingDisplayHandler.gameObject.activeInHierarchy) seen.Add("heal shown");
			if ((UnityEngine.Object.FindObjectsOfType(typeof(PlayerGetDamageDisplay)).FirstOrDefault() as PlayerGetDamageDisplay)?.myR.enabled == true) seen.Add("damage shown");
			if (find("BossBattleAlert(Clone)") != null) seen.Add("boss alert");
			if (find("Explosion(Clone)") != null) seen.Add("explosion");
		};
		for (int round = 0; round < 10 && Game.runtimeData.inGamePlay; round++)
		{
			Board((12, 6), (13, 6), (14, 6), (18, 1), (19, 1), (20, 1), (24, 2), (25, 2), (26, 2));
			Drag(5, 4);
		}
		Engine.RunUntil(() => { watch(); return false; }, 2);
		watch = null;
		Assert.Equal(new[] { "boss alert", "combo text", "damage shown", "explosion", "heal shown", "magic balls" }, seen.OrderBy(x => x));
		// The heal number ends on the heal that the hearts give with the combo bonus.
		Assert.True(healed > 0 && healed == (int)healShown, healed + " healed, " + healShown + " shown");
		Assert.Empty(Engine.errors);
	}
}
