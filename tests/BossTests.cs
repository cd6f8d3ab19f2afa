using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Boss attributes as the battle gives them: floor 201's first wave, a fire and a wood enemy, takes entries of the
// enemy attribute table, and a fire and a water member fight it.
public partial class BattleTests : IDisposable
{
	static void EnterWithBosses(int fireEnemyAttribute, int woodEnemyAttribute)
	{
		var enemies = Game.database.floors[201].waves[0].enemies;
		enemies[0].characteristic = (Enemy.Characteristic)fireEnemyAttribute;
		enemies[1].characteristic = (Enemy.Characteristic)woodEnemyAttribute;
		Enter(201, 2, 4, 1);
	}

	// The battle is left, so its skills' static subscriptions do not reach the next test's battle.
	public void Dispose()
	{
		if (Game.runtimeData != null && Game.runtimeData.inGamePlay)
		{
			RestoreGameplay.End(false, true, false);
			Engine.RunUntil(() => !Game.runtimeData.inGamePlay, 5);
		}
		foreach (Enemy enemy in Game.database.floors[201].waves[0].enemies)
			enemy.characteristic = Enemy.Characteristic.None;
		EnemyAttribute.RemoveBlockEnemeyAttributeType(EnemyAttributeType.retribute);
	}

	// Water hits the fire enemy for 505 and fire the wood enemy for 636 (both 800 HP). Without a level-two gem
	// the fire enemy takes 1 (entry 1); the wood enemy takes at most a fifth of its HP a hit (entry 147).
	[Fact]
	public void BossDamageRules()
	{
		EnterWithBosses(1, 147);
		foreach (PuzzleGem gem in Board((18, 1), (19, 1), (20, 1), (24, 2), (25, 2), (27, 2)))
			gem.gemLv = 1;
		Drag(27, 26);
		Assert.Equal(799f, Labyrinth.BattleZoneEnemy[0].mData.mCurrentHP);
		Assert.Equal(640f, Labyrinth.BattleZoneEnemy[1].mData.mCurrentHP);
		Assert.Empty(Engine.errors);
	}

	// The fire enemy attacks every second round for 70% of the team's HP (entry 35); the wood enemy's attack of
	// 200 rises by 0.4 for the one fire-race member (entry 34).
	[Fact]
	public void BossAttackRules()
	{
		EnterWithBosses(35, 34);
		Labyrinth.BattleZoneEnemy[1].mData.mReadyRound = 3;
		float hp = PlayerData.mCurrentHP;
		Board();
		Drag(5, 4);
		Assert.Equal(hp, PlayerData.mCurrentHP);
		Board();
		Drag(5, 4);
		Assert.Equal(hp * 0.3f, PlayerData.mCurrentHP, 1);
		Board();
		Drag(5, 4);
		Assert.Equal(hp * 0.3f - 280f, PlayerData.mCurrentHP, 1);
		Assert.Empty(Engine.errors);
	}

	// The fire enemy lays two bombs when it appears and two each enemy round (entry 9); a drag that starts on a
	// bomb sets it off and ends after one step. The wood enemy cuts the move time to 2 s (entry 38).
	[Fact]
	public void BossBoardRules()
	{
		EnterWithBosses(9, 38);
		Func<PuzzleGem[]> bombs = () => Puzzle.instance.puzzleGems.Where(g => g.HaveAppendIcon()).ToArray();
		Assert.Equal(2, bombs().Length);
		Board();
		int bomb = bombs()[0].index;
		Drag(bomb, bomb % 6 < 5 ? bomb + 1 : bomb - 1, bomb);
		Assert.Equal((1, 3), (Puzzle.timeGemMovedThisMoveGem, bombs().Length));
		Assert.Equal(2f, Puzzle.protectedData.timeBarCountDownTime);
		Assert.Empty(Engine.errors);
	}

	// The fire enemy turns from dark to light after a round (entry 7) and carries a poison (skill 46) for three
	// rounds; the wood enemy's retribution (entry 17) is blocked, so the team takes nothing back for its hit. The
	// turn, the poison's rounds left and the trait the battle gives an enemy that stays after defeat come back
	// with a restored save.
	[Fact]
	public void BossStateRestored()
	{
		EnterWithBosses(7, 17);
		EnemyAttribute.AddBlockEnemeyAttributeType(EnemyAttributeType.retribute);
		EnemyInstance fireEnemy = Labyrinth.BattleZoneEnemy[0], woodEnemy = Labyrinth.BattleZoneEnemy[1];
		fireEnemy.AddStatus(new PoisonStatus(3, 46, Labyrinth.LevelPlayerMonster[0]));
		woodEnemy.trait = EnemyTrait.initEnemyTrait[0]();
		woodEnemy.trait.Activate(woodEnemy);
		Assert.Equal(Element.ELEMENTS.DARK, fireEnemy.mData.mElement);
		float hp = PlayerData.mCurrentHP;
		Board((24, 2), (25, 2), (27, 2));
		Drag(27, 26);
		Assert.True(woodEnemy.mData.mCurrentHP < woodEnemy.mData.mMaxHP);
		Assert.Equal((Element.ELEMENTS.LIGHT, hp, 2), (fireEnemy.mData.mElement, PlayerData.mCurrentHP, fireEnemy.GetStatus(46).turnLeft));
		Resume(Game.runtimeData.gamePlayData);
		Assert.True(Engine.RunUntil(() => Labyrinth.BattleZoneEnemy[0].HaveStatus(46), 1));
		Assert.Equal((Element.ELEMENTS.LIGHT, 2), (Labyrinth.BattleZoneEnemy[0].mData.mElement, Labyrinth.BattleZoneEnemy[0].GetStatus(46).turnLeft));
		Assert.IsType<WillNotDisappearTrait>(Labyrinth.BattleZoneEnemy[1].trait);
		Assert.True(Labyrinth.BattleZoneEnemy[1].willNotDisappearAfterDead);
		Assert.Empty(Engine.errors);
	}
}
