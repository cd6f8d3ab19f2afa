/*
 * Checks the game's models against its data files and sample JSON replies, then runs the server
 * calls of Game against a local server started on a free port. The first three tests only read
 * Game.database and build cards, enemy data and reply models from it; ServerRoundTrips drives
 * Login, floor entry and clear, rewards and a lucky draw in order, each one checking the user that
 * the previous call left in Game.runtimeData. All tests share static game state, which is why the
 * assembly attribute turns off parallel test runs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The card, enemy and reply models read from the game's data files (Resources/Data) and GameJSON, and the
// server calls through Game against the server stand-in.
public class GameTests
{
	/// <summary>
	/// Runs once before the class's first test, giving its tests a temp folder of their own under
	/// this variable, apart from the other test classes' folders.
	/// </summary>
	static GameTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests"));
	}

	[Fact]
	public void CardFromMonsterTable()
	{
		// Sea Dragon: 4 stars, max level 70, exp type 3, HP 600-3000, attack 240-1200, recover 120-480, skill 3 (cooldown 12 down to 8).
		var card = new Card(3, 1, 3, 10);
		// Ten exp past the level-35 threshold of exp type 3 must still read as level 35, not 36.
		card.exp = Card.LevelToExp(3, 35) + 10;
		Assert.Equal(35, card.level);
		// Level 35 of 70 is halfway: HP 600 + 0.5 × 2400 = 1800, times 1.03 rounded up to 1854;
		// attack 240 + 0.5 × 960 = 720; recover 120 + 0.5 × 360 = 300.
		Assert.Equal(Mathf.CeilToInt(1800 * 1.03f), card.HP);
		Assert.Equal(720, card.baseAttack);
		Assert.Equal(300, card.baseRecover);
		// 400 plus 40 for each of the 34 levels above 1 gives 1760, the same for sell coins and
		// merge exp.
		Assert.Equal(400 + 40 * 34, card.sellCoin);
		Assert.Equal(400 + 40 * 34, card.mergeExp);
		Assert.Equal(3500, card.mergeCoin);
		// The cooldown drops by one for each skill level from 12, so 10 here and 8 at skill level
		// 5.
		Assert.Equal(10, card.normalSkill.cooldown);
		card.skillLevel = 5;
		Assert.Equal(8, card.normalSkill.cooldown);
		Assert.Equal("Water Lord", card.leaderSkill.name);
		Assert.Equal("Sea Dragon", card.name);
		var sprite = new Card(1);
		Assert.Equal(30 * 100 * 2, sprite.evolveCoin);
		Assert.True(sprite.availableForEvolve);
	}

	[Fact]
	public void EnemyOfFloorWave()
	{
		// Floor 101's boss: Sea Dragon level 5 with HP 5000 and a 2-turn countdown set; attack 200 + 40 per level, defence 40.
		Enemy boss = Game.database.floors[101].waves[2].enemies[0];
		var data = new EnemyData(0, boss, null);
		Assert.Equal(5000f, data.mMaxHP);
		// 200 + 40 × 4 levels above the first gives 360.
		Assert.Equal(360f, data.mAttack);
		Assert.Equal(40f, data.mDefence);
		Assert.Equal(2, data.mTotalReadyRound);
		// Only the countdown set on the floor is checked loosely, from 1 to 3 around its total of
		// 2; the locked one below must read exactly 3.
		Assert.InRange(data.mReadyRound, 1, 3);
		Assert.Equal(Loot.Type.MONSTER, boss.lootItem.type);
		// Floor 102's boss keeps its level-based HP and countdown, with defence 80 and a locked countdown.
		Enemy locked = Game.database.floors[102].waves[1].enemies[0];
		var lockedData = new EnemyData(1, locked, null);
		// 800 + 160 × 7 = 1920.
		Assert.Equal(800f + 160 * 7, lockedData.mMaxHP);
		Assert.Equal(80f, lockedData.mDefence);
		Assert.Equal(3, lockedData.mReadyRound);
		Assert.True(lockedData.haveEvolution);
	}

	[Fact]
	public void ModelsFromReplies()
	{
		int now = Common.getTimeStamp();
		// The end stamp lies 183630 s ahead, 2 days 3 hours and 30 s, shown without the seconds as
		// "2 d 3 h"; the text "x" in extraValue reads as 0.
		var rewards = BaseJson.Parse<GameJSON.RewardList>("{\"data\":{\"rewards\":[{\"rewardId\":5,\"rewardType\":3,\"rewardValue\":\"12\",\"extraValue\":\"x\",\"claimed\":1,\"startTimestamp\":" + now
			+ ",\"endTimestamp\":" + (now + 183630) + "},{\"rewardId\":6,\"rewardType\":16,\"rewardValue\":\"9\"}]}}").data.rewards.Select(r => new Reward(r)).ToList();
		Assert.Equal((12, 0, true, "2 d 3 h"), (rewards[0].rewardValue, rewards[0].extraValue, rewards[0].claimed, rewards[0].remainTimeString));
		Assert.Equal("Sun God", rewards[0].rewardCard.name);
		// Type 16 becomes a card reward whose value "9" reads as 0.
		Assert.Equal((Reward.Type.CARD, 0), (rewards[1].rewardType, rewards[1].rewardValue));

		var loots = BaseJson.Parse<GameJSON.LootItem[]>("[{\"type\":\"money\",\"amount\":50},{\"type\":\"monster\",\"amount\":3,\"card\":{\"cardId\":8,\"monsterId\":7,\"exp\":209,\"level\":3}},{\"type\":\"gem\"}]").Select(l => new Loot(l)).ToList();
		Assert.Equal((Loot.Type.COIN, 50), (loots[0].type, loots[0].amount));
		// A monster loot counts as one card, whatever amount the reply gives; an unknown type such
		// as "gem" becomes NONE.
		Assert.Equal((Loot.Type.MONSTER, 1, 7, 3), (loots[1].type, loots[1].amount, loots[1].card.monsterId, loots[1].card.level));
		Assert.Equal(Loot.Type.NONE, loots[2].type);

		Game.runtimeData.user = new User { uid = 42 };
		string mailto = new Email(Email.Type.BUG_REPORT).GetMailtoURL("help@example.com");
		// The subject carries the user's uid, set on the line above.
		Assert.StartsWith("mailto:help@example.com?subject=Bug+report%20(UID:42)&body=", mailto);
		Assert.Contains(WWW.EscapeURL(">UID:42"), mailto);

		var guild = new Guild(BaseJson.Parse<GameJSON.Guild>("{}"));
		// An empty reply must still give a members list rather than null.
		Assert.Empty(guild.members);

		var option = new PurchaseOption(BaseJson.Parse<GameJSON.DiamondPurshaceOptions>("{\"data\":{\"diamonds\":[{\"itemId\":2,\"diamonds\":60,\"bonus\":6,\"currencySymbol\":\"¥\",\"price\":\"30\"}]}}").data.diamonds[0]);
		Assert.Equal(("¥30", "CNY", 6), (option.formattedPrice, option.currencyCode, option.bonus));

		VipDetail vip = BaseJson.Parse<GameJSON.Login>("{\"data\":{\"vip\":{\"vipLv\":2,\"accumlateValidDiamond\":620,\"bonusExperience\":0.1}}}").data.vip;
		Assert.True(vip.isVIP);
		Assert.Equal(0.1f, vip.bonusExperience);

		// Only day 5 gives a monster (id 9); the padded level " 20 " must still read as 20.
		string days = string.Join(",", Enumerable.Range(1, 7).Select(d => "{\"rewardType\":" + (d == 5 ? 3 : 2) + ",\"rewardValue\":" + d * 100 + ",\"rewardHeading\":\"Day " + d + "\",\"rewardMonsterId\":\"" + (d == 5 ? "9" : "") + "\",\"rewardMonsterLv\":\" 20 \"}"));
		var calendar = new SevenDaysList(BaseJson.Parse<GameJSON.SevenDaysListData>("{\"data\":{\"heading\":\"Login bonus\",\"currentDay\":3,\"rewards\":[" + days + "]}}"));
		Assert.True(calendar.isAvailable);
		// currentDay counts from 1, so day 3 is index 2 and day 1 is already past.
		Assert.Equal((2, SevenDaysListItem.STATE.TODAY, SevenDaysListItem.STATE.PAST), (calendar.currentDayIndex, calendar.itemDay3.state, calendar.itemDay1.state));
		Assert.Equal((9, 20), (calendar.itemDay5.card.monsterId, calendar.itemDay5.card.level));
		Assert.True(calendar.itemDay7.isLastDay);
	}

	[Fact]
	public void ServerRoundTrips()
	{
		int port = StartTests.FreePort();
		using (Program.Start(port))
		{
			Engine.Reset();
			Core.Config.API_Base_URL = "http://127.0.0.1:" + port + "/";
			// With no key stored, the first Login registers a new account; the second must reuse
			// the key and return the same uid.
			Game.UniqueKey = string.Empty;
			Game.runtimeData = new Game.RuntimeData { registrationType = "device", registrationSocialUID = "device-" + port, registrationSocialName = "Tester" };
			bool done = false;
			Action finish = () => done = true;
			// Each call clears done, starts the request and runs the engine for up to 10 s until
			// its callback sets done again.
			Action<Action> call = start => { done = false; start(); Assert.True(Engine.RunUntil(() => done, 10f)); };

			call(() => Game.Login(finish, false, null));
			User registered = Game.runtimeData.user;
			Assert.Equal(("Tester", 6, 3), (registered.name, registered.inventory.cards.Count, Game.runtimeData.purchaseOptions.Count));
			Assert.NotEmpty(Game.UniqueKey);
			call(() => Game.Login(finish, false, null));
			Assert.Equal(registered.uid, Game.runtimeData.user.uid);
			Assert.Equal(1, Game.runtimeData.user.currentTeam.cards[0].monsterId);

			// Floor 101: 200 coins and 60 exp, kill coins 20 + 20 + 24 + 12 + 72, 50 dropped coins, and two dropped cards.
			Game.runtimeData.currentFloor = Game.database.floors[101];
			call(() => Game.EnterCurrentFloor(finish, null));
			Assert.Equal(registered.maxStamina - 3, Game.runtimeData.user.currentStamina);
			call(() => Game.ClearCurrentFloor(finish));
			User cleared = Game.runtimeData.user;
			// 200 + (20 + 20 + 24 + 12 + 72) + 50 = 398 coins.
			Assert.Equal((398, 60), (Game.runtimeData.clearFloorData.data.coinGain, Game.runtimeData.clearFloorData.data.expGain));
			// The 60 exp takes the new user to level 2, and the two dropped cards raise the six
			// starting cards to 8.
			Assert.Equal((registered.coin + 398, 60, 2, 8), (cleared.coin, cleared.accumulativeLevelExp, cleared.level, cleared.inventory.cards.Count));
			Assert.Equal(new[] { 16, 1 }, Game.runtimeData.clearFloorData.cards.Select(c => c.monsterId));

			call(() => Game.GetRewardList(finish));
			Reward coins = Game.runtimeData.rewards.First(r => r.rewardType == Reward.Type.COIN);
			// done is set only when 3000 coins arrive, so any other amount makes the wait fail.
			call(() => Game.ClaimReward(coins.rewardId, (compensated, pending, amount) => done = amount == 3000, true, null));
			Assert.Equal(cleared.coin + 3000, Game.runtimeData.user.coin);
			string error = null;
			// Claiming the same reward again must end through the error callback, which sets done
			// itself.
			call(() => Game.ClaimReward(coins.rewardId, (compensated, pending, amount) => { }, true, null, e => { error = e; done = true; }));
			Assert.Equal("This reward has already been claimed.", error);

			call(() => Game.LuckyDraw("diamond", 1, finish, null, false, null));
			Card drawn = Assert.Single(Game.runtimeData.lastLuckyDrawCards);
			// The draw costs 5 diamonds, and the drawn card is appended to the end of the
			// inventory.
			Assert.Equal((registered.diamond - 5, drawn.cardId), (Game.runtimeData.user.diamond, Game.runtimeData.user.inventory.cards.Last().cardId));
			Assert.Empty(Engine.errors);
		}
	}
}
