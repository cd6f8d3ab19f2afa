using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Leader and helper passives made by PassiveSkill2.initPassiveSkill from the leaderSkill ids of the cards, in
// battles entered and played as in BattleTests (floor 201: a fire and a wood enemy; element 1 water, 2 fire).
public class PassiveSkillTests : IDisposable
{
	public void Dispose()
	{
		BattleTests.Leave();
	}

	static Card Lead(int monster, int skill)
	{
		return new Card(monster, 10) { leaderSkill = new LeaderSkill(skill) };
	}

	// A water run and a fire run: two combos.
	static void TwoCombos()
	{
		BattleTests.Board((18, 1), (19, 1), (20, 1), (24, 2), (25, 2), (27, 2));
		BattleTests.Drag(27, 26);
	}

	[Fact]
	public void LeaderRaisesAttackAndHPOfItsRace()
	{
		// Skill 42 triples the attack and multiplies by 2.5 the HP of race 2: the fire leader, not the water member.
		BattleTests.Enter(201, 2, null, Lead(4, 42), Lead(1, 0));
		PlayerMonsterInstance fire = Labyrinth.LevelPlayerMonster[0], water = Labyrinth.LevelPlayerMonster[1];
		EnemyInstance fireEnemy = Labyrinth.BattleZoneEnemy[0], woodEnemy = Labyrinth.BattleZoneEnemy[1];
		Assert.Equal(fire.mData.mHP * 2.5f + water.mData.mHP, PlayerData.mMaxHP);
		TwoCombos();
		Assert.Equal(woodEnemy.mData.mMaxHP - BattleTests.Hit(fire, woodEnemy, 1.25f * 3), woodEnemy.mData.mCurrentHP, 1);
		Assert.Equal(fireEnemy.mData.mMaxHP - BattleTests.Hit(water, fireEnemy, 1.25f), fireEnemy.mData.mCurrentHP, 1);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RoundAndComboPassivesActInARound()
	{
		// Leader 97 halves the move time; helper 47 makes the round's first drop bring four enhanced water gems.
		BattleTests.Enter(201, 2, Lead(1, 47), Lead(4, 97));
		int enhancedWater = 0;
		BattleTests.watch = () => enhancedWater = Math.Max(enhancedWater, Puzzle.instance.puzzleGems.Count(g => g.element == 1 && g.gemLv == 2));
		TwoCombos();
		BattleTests.watch = null;
		Assert.Equal(2.5f, Puzzle.protectedData.timeBarCountDownTime);
		Assert.True(enhancedWater >= 4);
		Assert.Empty(Engine.errors);

		// Leader 58 adds 0.75 to the 0.25 of each combo past the first; helper 14 halves the damage fire enemies
		// deal. A round without combos in which the fire enemy attacks, then two combos.
		BattleTests.Enter(201, 2, Lead(1, 14), Lead(4, 58));
		PlayerMonsterInstance fire = Labyrinth.LevelPlayerMonster[0];
		EnemyInstance fireEnemy = Labyrinth.BattleZoneEnemy[0], woodEnemy = Labyrinth.BattleZoneEnemy[1];
		fireEnemy.mData.mReadyRound = 1;
		woodEnemy.mData.mReadyRound = 3;
		BattleTests.Board();
		BattleTests.Drag(5, 4);
		Assert.Equal(PlayerData.mMaxHP - fireEnemy.mData.mAttack * 0.5f, PlayerData.mCurrentHP, 1);
		TwoCombos();
		Assert.Equal(woodEnemy.mData.mMaxHP - BattleTests.Hit(fire, woodEnemy, 2), woodEnemy.mData.mCurrentHP, 1);
		Assert.Empty(Engine.errors);

		// Leader 324 raises the attack of fire monsters by 0.2 for each round in a row that clears fire gems.
		BattleTests.Enter(201, 2, Lead(1, 0), Lead(4, 324));
		fire = Labyrinth.LevelPlayerMonster[0];
		PlayerMonsterInstance water = Labyrinth.LevelPlayerMonster[1];
		fireEnemy = Labyrinth.BattleZoneEnemy[0];
		woodEnemy = Labyrinth.BattleZoneEnemy[1];
		TwoCombos();
		Assert.Equal(woodEnemy.mData.mMaxHP - BattleTests.Hit(fire, woodEnemy, 1.25f * 1.2f), woodEnemy.mData.mCurrentHP, 1);
		Assert.Equal(fireEnemy.mData.mMaxHP - BattleTests.Hit(water, fireEnemy, 1.25f), fireEnemy.mData.mCurrentHP, 1);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LeaderAndHelperTogether()
	{
		// Leader 295 lets two water, fire or wood gems make a combo, helper 411 two light, dark or heart gems; in
		// their shared group only the leader's runs: a water pair is cleared, the light pair in the bottom row stays.
		BattleTests.Enter(201, 2, Lead(4, 411), Lead(1, 295));
		PuzzleGem[] gems = BattleTests.Board((18, 1), (19, 1), (25, 4));
		BattleTests.Drag(5, 4);
		Assert.True(Puzzle.protectedData.comboTextCounter > 0);
		Assert.Equal((4, 4), (gems[24].element, gems[25].element));
		// Switched off and on again (as while an enemy that disables passives lives), the helper's stays out.
		PassiveSkill2.DeactivatePassiveSkill();
		PassiveSkill2.ReActivatePassiveSkill();
		gems = BattleTests.Board((18, 1), (19, 1), (25, 4));
		BattleTests.Drag(5, 4);
		Assert.Equal((4, 4), (gems[24].element, gems[25].element));
		Assert.Empty(Engine.errors);

		// Leader 445 adds 200 to the recovery of race 4; helper 443 (priority -1000, so it runs after the leader
		// although a tie starts the helper first) turns the whole recovery of race 4 into attack.
		BattleTests.Enter(201, 2, Lead(3, 443), Lead(6, 445));
		Func<string> values = () => string.Join(" ", Labyrinth.LevelPlayerMonster.Select(m => m.mData.mAttack + "/" + m.mData.mRecover + "/" + m.mData.mHPMultiplier)) + " " + PlayerData.mMaxHP;
		foreach (PlayerMonsterInstance m in Labyrinth.LevelPlayerMonster)
			Assert.Equal((m.mData.mData.attack + m.mData.mData.recover + 200f, 200f), (m.mData.mAttack, m.mData.mRecover));
		string on = values();
		PassiveSkill2.DeactivatePassiveSkill();
		foreach (PlayerMonsterInstance m in Labyrinth.LevelPlayerMonster)
			Assert.Equal((m.mData.mData.attack, m.mData.mData.recover), (m.mData.mAttack, m.mData.mRecover));
		PassiveSkill2.ReActivatePassiveSkill();
		Assert.Equal(on, values());
		Assert.Empty(Engine.errors);
	}
}
