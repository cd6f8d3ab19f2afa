using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Active skills in battles on floor 101: each member's card names a table entry as its skill, the battle builds
// it, and tapping the member casts it.
public class ActiveSkillTests
{
	static EnemyInstance[] Enemies()
	{
		return Labyrinth.BattleZoneEnemy.Where(e => e != null && !e.isDead).ToArray();
	}

	// The team's skills are these entries with this cooldown; the enemies get HP to outlast every skill.
	static void Enter(int cooldown, params int[] skills)
	{
		// A fresh saved-data folder: no battle saved by an earlier test is restored.
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "active-skill-tests", Guid.NewGuid().ToString("N")));
		BattleTests.Enter(101, 1, null, skills.Select((skill, i) => new Card(new[] { 4, 1, 7, 10, 13 }[i], 10)
		{
			leaderSkill = new LeaderSkill(0),
			normalSkill = new NormalSkill(new[] { skill.ToString(), cooldown.ToString(), cooldown.ToString(), "1" })
		}).ToArray());
		Assert.True(Engine.RunUntil(() => Game.runtimeData.inGamePlay && TouchScreen.Ready(), 20));
		Engine.RunUntil(() => false, 0.5f);
		foreach (EnemyInstance e in Enemies())
			e.mData.mMaxHP = e.mData.mCurrentHP = 1000000;
	}

	static void Tap(int member)
	{
		Labyrinth.LevelPlayerMonster[member].SendMessage("OnTap");
		Engine.RunUntil(() => false, 1.5f);
	}

	// A move that makes no combo, then the rest of the round.
	static void Round()
	{
		for (int i = 0; i < 30; i++)
			Puzzle.instance.puzzleGems[i].element = 1 + (i % 6 + 2 * (i / 6)) % 5;
		Assert.True(TouchScreen.Drag(new[] { 5, 4 }));
	}

	// What an enemy's hit of 1000 takes from the team after the damage skills.
	static float HitOf1000()
	{
		float damage = -1000;
		SkillInstance.AlterToPlayerDamageEvent(ref damage, Enemies()[0], 1, true, true);
		return damage;
	}

	[Fact]
	public void OneShotSkillsAct()
	{
		// 21: one enemy, 1: all enemies, 50: fire gems to water, 121: enemies to water, 163: countdowns 3 back.
		Enter(0, 21, 1, 50, 121, 163);
		EnemyInstance[] enemies = Enemies();
		float[] hp = enemies.Select(e => e.mData.mCurrentHP).ToArray();
		Tap(0);
		Assert.True(enemies[0].mData.mCurrentHP < hp[0] && enemies[1].mData.mCurrentHP == hp[1]);
		Tap(1);
		Assert.True(enemies[1].mData.mCurrentHP < hp[1]);
		Tap(2);
		Assert.DoesNotContain(Puzzle.instance.puzzleGems.Take(30), g => g.element == Element.FIRE);
		Tap(3);
		Assert.All(enemies, e => Assert.Equal(Element.ELEMENTS.WATER, e.mData.mElement));
		int[] cd = enemies.Select(e => e.mData.mReadyRound).ToArray();
		Tap(4);
		Assert.Equal(cd.Select(c => c + 3), enemies.Select(e => e.mData.mReadyRound));
		// 46: poison, 85: no defence, 34: heal, 31: half damage taken.
		Enter(0, 46, 85, 34, 31);
		enemies = Enemies();
		Tap(0);
		Tap(1);
		Assert.All(enemies, e => Assert.Equal(0f, e.mData.mDefence));
		PlayerData.mCurrentHP = 1;
		Tap(2);
		Assert.True(PlayerData.mCurrentHP > 1);
		Tap(3);
		Assert.Equal(-500f, HitOf1000());
		hp = enemies.Select(e => e.mData.mCurrentHP).ToArray();
		Round();
		Assert.True(enemies[0].mData.mCurrentHP < hp[0] && enemies[1].mData.mCurrentHP < hp[1]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void StatusSkillLastsItsTurnsAndIsRestored()
	{
		// 31: for three rounds the team takes half damage.
		Enter(0, 31);
		Tap(0);
		Assert.Equal((31, 3, -500f), (Labyrinth.status[0].id, Labyrinth.status[0].turnLeft, HitOf1000()));
		Round();
		RestoreGameplay.End(false, true, false);
		Assert.True(Engine.RunUntil(() => !Game.runtimeData.inGamePlay, 5));
		Game.floorDataReady = false;
		RestoreGameplay.StartGame();
		Assert.True(Engine.RunUntil(() => Game.runtimeData.inGamePlay && TouchScreen.Ready(), 20));
		Assert.IsType<ReducePlayerDamageTakenStatus>(Labyrinth.status[0]);
		Assert.Equal((31, 2, -500f), (Labyrinth.status[0].id, Labyrinth.status[0].turnLeft, HitOf1000()));
		Round();
		Assert.Equal(-500f, HitOf1000());
		Round();
		Assert.Equal((0, -1000f), (Labyrinth.statusCounter, HitOf1000()));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OnOffSkillsToggleOnePerGroup()
	{
		// 138 and 139 share a group: while on, enemies hit 1.5 and 2 times as hard.
		Enter(0, 138, 139);
		Tap(0);
		Assert.Equal(-1500f, HitOf1000());
		Tap(1);
		Assert.Equal(-1000f, HitOf1000());
		Tap(1);
		Assert.Equal(-2000f, HitOf1000());
		OnOffActiveSkill.BlockOnoffSkill();
		Assert.Equal(-1000f, HitOf1000());
		Tap(0);
		Assert.Equal(-1000f, HitOf1000());
		OnOffActiveSkill.UnBlockOnoffSkill();
		Tap(0);
		Assert.Equal(-1500f, HitOf1000());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OnOffSkillSwitchesOffOnceReady()
	{
		// 138 with a cooldown of one round: once ready, one tap switches it on and the next off.
		Enter(1, 138);
		Round();
		Tap(0);
		Assert.Equal(-1500f, HitOf1000());
		Tap(0);
		Assert.Equal(-1000f, HitOf1000());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SkillLeavingNoEnemyEndsTheZone()
	{
		// 1 hits all enemies, here left with 1 HP: the next wave comes as after a round.
		Enter(0, 1);
		foreach (EnemyInstance e in Enemies())
			e.mData.mCurrentHP = 1;
		Tap(0);
		Assert.True(Engine.RunUntil(() => Game.runtimeData.currentWaveIndex == 1 && TouchScreen.Ready(), 20));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CooldownRefusesTheCast()
	{
		// 1: hit all enemies, with 5 rounds of cooldown still to run.
		Enter(5, 1);
		float[] hp = Enemies().Select(e => e.mData.mCurrentHP).ToArray();
		Tap(0);
		Assert.Equal(hp, Enemies().Select(e => e.mData.mCurrentHP));
		Assert.Equal(5, Labyrinth.LevelPlayerMonster[0].mData.currentActiveSkillRound);
		Assert.Empty(Engine.errors);
	}
}
