// Stand-in for the game's server: a small HTTP service on 127.0.0.1 answering the calls that Game makes with the
// GameJSON shapes, computed from the request and a per-user state kept in memory. The state is seeded from
// seed.json beside the program; the monster table and the world come from the game's Resources/Data. Purchases
// are never paid. Setting: GAME_SERVER_PORT (default 5080).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class Program
{
	public static void Main(string[] args)
	{
		int port = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int p) ? p : 5080;
		using (Start(port))
		{
			Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + "/");
			var stop = new ManualResetEventSlim();
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
			using var term = System.Runtime.InteropServices.PosixSignalRegistration.Create(System.Runtime.InteropServices.PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); });
			stop.Wait();
		}
	}

	/// <summary>Starts the service in this process on 127.0.0.1:port; disposing the result stops it.</summary>
	public static IDisposable Start(int port)
	{
		var builder = WebApplication.CreateSlimBuilder();
		builder.Logging.ClearProviders();
		builder.WebHost.UseUrls("http://127.0.0.1:" + port);
		var app = builder.Build();
		var server = new GameServer(AppContext.BaseDirectory, "http://127.0.0.1:" + port + "/");
		app.MapPost("/{**path}", async (HttpContext context, string path) =>
			Results.Text(server.Handle(path, await context.Request.ReadFormAsync()), "application/json"));
		app.MapPost("/{platform}/heartbeatCall.php", (HttpContext context, string platform) => Results.Text(server.Beat(platform, context.Request.Query["uid"]), "application/json"));
		app.MapGet("/ads/{width:int}x{height:int}.png", (int width, int height) => Results.Bytes(GameServer.Png(width, height), "image/png"));
		app.StartAsync().GetAwaiter().GetResult();
		return new Running(app);
	}

	sealed class Running : IDisposable
	{
		readonly WebApplication app;
		public Running(WebApplication app) => this.app = app;
		public void Dispose()
		{
			app.StopAsync().GetAwaiter().GetResult();
			((IDisposable)app).Dispose();
		}
	}
}

class GameServer
{
	class Refused : Exception
	{
		public readonly int code;
		public Refused(int code, string message) : base(message) => this.code = code;
	}

	class Card { public int cardId, monsterId, exp, level, skillLevel = 1, created; }
	class Reward { public int rewardId, rewardType, rewardValue, extraValue, claimed, displayOrder, levelRequired; public string quest, title; }
	class Mail { public int mailId, createDate, giftValue; public string kind, title, content; }

	class Player
	{
		public int beats, loginDays, uid, level = 1, exp, coin, diamond, friendPoint, stamina, inventorySize, friendRoom, helperCardId, nextCardId = 1, entered, helperUid, drawCount, lastLogin;
		public string key, name, type, hash;
		public bool notify;
		public DateTime lastDaily;
		public List<Card> cards = new List<Card>();
		public List<int> team = new List<int>(), collected = new List<int>(), bookmarks = new List<int>(), viewed = new List<int>();
		public HashSet<int> cleared = new HashSet<int>(), friends = new HashSet<int>(), requests = new HashSet<int>();
		public List<Reward> rewards = new List<Reward>();
		public List<Mail> mails = new List<Mail>();
		public List<string> notifications = new List<string>();
	}

	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
	readonly string baseUrl;
	readonly JsonNode seed;
	readonly JsonArray world;
	readonly Dictionary<int, int[]> monsters;				// the rows of Resources/Data/monsters by id
	readonly Dictionary<int, JsonNode> floors = new Dictionary<int, JsonNode>();
	readonly List<int> floorOrder = new List<int>();		// the floors to clear one after another (story floors are always open)
	readonly Dictionary<int, int> lastOfStage = new Dictionary<int, int>();
	readonly Dictionary<string, Player> players = new Dictionary<string, Player>();

	public GameServer(string folder, string baseUrl)
	{
		this.baseUrl = baseUrl;
		seed = JsonNode.Parse(File.ReadAllText(Path.Combine(folder, "seed.json")));
		world = JsonNode.Parse(File.ReadAllText(Path.Combine(folder, "Data", "world.json"))).AsArray();
		monsters = File.ReadAllLines(Path.Combine(folder, "Data", "monsters.txt")).Where(l => l.Trim().Length > 0 && l[0] != '#')
			.Select(l => l.Split('|').Select(f => int.TryParse(f, out int v) ? v : 0).ToArray()).ToDictionary(r => r[0]);
		foreach (JsonNode zone in world)
			foreach (JsonNode stage in zone["stages"]?.AsArray() ?? new JsonArray())
				foreach (JsonNode floor in stage["floors"].AsArray())
				{
					int id = (int)floor["floorId"];
					floors[id] = floor;
					lastOfStage[id] = (int)stage["floors"].AsArray().Last()["floorId"];
					if ((string)zone["type"] != "STORY") floorOrder.Add(id);
				}
		foreach (JsonNode npc in seed["users"].AsArray())
		{
			Player p = NewPlayer((string)npc["key"], (string)npc["name"], "npc", npc["cards"]);
			p.uid = (int)npc["uid"];
			p.exp = UserExp((int)npc["level"]);
			p.level = (int)npc["level"];
		}
	}

	public string Handle(string path, IFormCollection form)
	{
		string Arg(string name) => form[name].ToString();
		lock (players)
		{
			try
			{
				object data = path switch
				{
					"user/bind" => new { uniqueKey = Key(Arg("type"), Arg("socialId")) },
					"user/exists" => Exists(Arg("uniqueKey"), Arg("key")),
					"user/register" => Session(Register(Arg("type"), Arg("socialId"), Arg("name"))),
					_ => Call(path, players.TryGetValue(Arg("key"), out Player p) ? p : throw new Refused(1, "Unknown account."), Arg)
				};
				return JsonSerializer.Serialize(new { errorCode = 0, data }, options);
			}
			catch (Refused e)
			{
				return JsonSerializer.Serialize(new { errorCode = e.code, data = new { error_message = e.Message } }, options);
			}
		}
	}

	object Call(string path, Player p, Func<string, string> arg)
	{
		int Int(string name) => int.TryParse(arg(name), out int v) ? v : 0;
		List<int> Ids(string name) => arg(name).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
		object User() => new { user = UserJson(p) };
		switch (path)
		{
			case "user/login":
				// The first login of a new day counts it (an account made today has its first login then).
				if (DateTimeOffset.FromUnixTimeSeconds(p.lastLogin).LocalDateTime < DateTime.Today)
					CountDay(p);
				p.lastLogin = Now();
				return Session(p);
			case "user/daily":
				CountDay(p);
				return Session(p);
			case "user/info":
				if (arg("team") != "") p.team = Ids("team").Select(id => CardOf(p, id) != null ? id : 0).ToList();
				if (CardOf(p, Int("helperCardId")) != null) p.helperCardId = Int("helperCardId");
				return User();
			case "user/logout":
				p.entered = 0;
				return new { };
			case "user/extendBox":
				Pay(p, "diamond", Price("extendBox") * Math.Max(1, Int("count")));
				p.inventorySize += 5 * Math.Max(1, Int("count"));
				return User();
			case "user/extendFriend":
				Pay(p, "diamond", Price("extendFriend"));
				p.friendRoom += 5;
				return User();
			case "user/recoverStamina":
				JsonNode info = seed["recoverStaminaInfos"].AsArray().FirstOrDefault(i => (int)i["type"] == Int("type")) ?? throw new Refused(6, "No such refill.");
				Pay(p, "diamond", (int)info["diamond"]);
				p.stamina = Math.Max(p.stamina, MaxStamina(p));
				return User();
			case "user/notification":
				p.notify = true;
				return new { };
			case "user/notifications":
				var notifications = p.notify ? p.notifications.Select(m => new { message = m, timestamp = Now() }).ToList() : null;
				if (p.notify) p.notifications.Clear();
				return new { notifications = notifications ?? new() };
			case "floor/enter":
			{
				int id = Int("floorId");
				JsonNode floor = floors.TryGetValue(id, out JsonNode f) ? f : throw new Refused(6, "No such floor.");
				if (floorOrder.IndexOf(id) > 0 && !p.cleared.Contains(floorOrder[floorOrder.IndexOf(id) - 1])) throw new Refused(5, "This floor is locked.");
				int stamina = (int)floor["stamina"];
				if (p.stamina < stamina) throw new Refused(2, "Not enough stamina.");
				p.stamina -= stamina;
				p.entered = id;
				p.hash = Convert.ToHexString(RandomNumberGenerator.GetBytes(8));
				p.helperUid = Int("helperUid");
				// A race floor is raced by the player and the player's friends.
				int[] racers = (bool?)floor["race"] == true ? p.friends.Prepend(p.uid).ToArray() : new int[0];
				return new { p.hash, waves = floor["waves"], racers, user = UserJson(p) };
			}
			case "floor/clear":
				Entered(p, arg);
				if (Int("errorCode") != 0) throw new Refused(8, "The battle's data was rejected.");
				return Clear(p);
			case "floor/fail":
				Entered(p, arg);
				p.entered = 0;
				return new { };
			case "floor/retry":
				Entered(p, arg);
				Pay(p, "diamond", Price("revive"));
				return User();
			case "reward/list":
				return new { rewards = p.rewards.Where(r => r.quest == arg("quest")).Select(r => RewardJson(p, r)) };
			case "reward/claim":
			{
				var cards = new List<Card>();
				Reward reward = p.rewards.Find(r => r.rewardId == Int("rewardId")) ?? throw new Refused(6, "No such reward.");
				int amount = Claim(p, reward, cards);
				return new { amount, cards, user = UserJson(p) };
			}
			case "reward/claimAll":
			{
				int type = arg("type") == "COIN" ? 2 : 1;
				var cards = new List<Card>();
				int amount = p.rewards.Where(r => r.quest == arg("quest") && r.rewardType == type && r.claimed == 0 && !Locked(p, r)).ToList().Sum(r => Claim(p, r, cards));
				return new { amount, user = UserJson(p) };
			}
			case "draw/lucky":
			{
				string currency = arg("currency") == "friendpoint" ? "friendpoint" : "diamond";
				int count = Math.Max(1, Int("count"));
				Pay(p, currency, Price(currency + "Draw") * count);
				List<Card> cards = Draw(p, false, count + (count >= 10 ? 1 : 0));
				Card extraCard = count >= 10 ? cards.Last() : null;
				return new { cards = cards.Take(count), extraCard, user = UserJson(p) };
			}
			case "draw/material":
			{
				int count = Math.Max(1, Int("count"));
				Pay(p, "diamond", Price("diamondDraw") * count);
				return new { cards = Draw(p, true, count), user = UserJson(p) };
			}
			case "shop/options":
				return new { diamonds = seed["purchaseOptions"] };
			case "shop/purchase":
				if (!seed["purchaseOptions"].AsArray().Any(o => (int)o["itemId"] == Int("itemId"))) throw new Refused(6, "No such item.");
				throw new Refused(3, "Payment not received.");
			case "card/merge":
				return Merge(p, Int("target"), Ids("cards"));
			case "card/bookmark":
				p.bookmarks = Ids("cards");
				return new { };
			case "card/viewed":
				p.viewed = Ids("cards");
				return new { };
			case "friend/list":
				return Friends(p);
			case "friend/requests":
				return new { friendRequestList = p.requests.Select(ByUid).Select(f => f.uid + "|" + f.name + "|" + f.level) };
			case "friend/request":
			{
				Player target = ByUid(Int("target")) ?? throw new Refused(6, "No such player.");
				if (target == p || p.friends.Contains(target.uid)) throw new Refused(5, "Already friends.");
				target.requests.Add(p.uid);
				target.notifications.Add(p.name + " sent you a friend request.");
				return new { friendRequestList = new string[0] };
			}
			case "friend/remove":
				foreach (int uid in Ids("uids"))
				{
					p.friends.Remove(uid);
					ByUid(uid)?.friends.Remove(p.uid);
				}
				return Friends(p);
			case "social/tell":
				(ByUid(Int("target")) ?? throw new Refused(6, "No such player.")).notifications.Add(p.name + ": " + arg("message"));
				return new { };
			case "social/share":
				return new { url = baseUrl + "share/" + p.uid };
			case "log":
				Console.WriteLine("log " + p.uid + ": " + arg("message"));
				return new { };
			case "mail/event":
			case "mail/system":
				return new { mails = p.mails.Where(m => "mail/" + m.kind == path) };
			case "mail/claim":
				Mail mail = p.mails.Find(m => m.mailId == Int("mailId")) ?? throw new Refused(6, "No such mail.");
				p.diamond += mail.giftValue;
				p.mails.Remove(mail);
				return User();
		}
		throw new Refused(404, "Unknown call " + path + ".");
	}

	// The wallet heartbeat of a signed-in player (uid in the query), counted per player.
	public string Beat(string platform, string uid)
	{
		lock (players)
		{
			Player p = players.Values.FirstOrDefault(x => x.uid.ToString() == uid);
			if (p == null) return JsonSerializer.Serialize(new { errorCode = 1, data = new { error_message = "Unknown account." } }, options);
			Console.WriteLine("heartbeat " + platform + " uid " + p.uid + ": " + ++p.beats);
			return JsonSerializer.Serialize(new { errorCode = 0, data = new { p.beats } }, options);
		}
	}

	// A blank PNG of the asked size (the engine stand-in's encoder): the lucky draw's ads banner.
	public static byte[] Png(int width, int height) => new UnityEngine.Texture2D(width, height).EncodeToPNG();

	// ---- accounts ----

	static string Key(string type, string socialId) =>
		Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(type + ":" + socialId))).ToLowerInvariant();

	// Whether the key has an account, and the account the device used so far (its key as sent), if another.
	object Exists(string uniqueKey, string previousKey)
	{
		Player before = previousKey != uniqueKey && players.TryGetValue(previousKey, out Player b) ? b : null;
		return new { exists = players.ContainsKey(uniqueKey), user = before == null ? null : Summary(before, 0), uniqueKey = before?.key ?? "" };
	}

	// A day of play is counted once, with its daily reward.
	void CountDay(Player p)
	{
		if (p.lastDaily < DateTime.Today)
		{
			p.lastDaily = DateTime.Today;
			p.loginDays++;
			Reward daily = seed["dailyReward"].Deserialize<Reward>(options);
			daily.rewardId = p.rewards.Max(r => r.rewardId) + 1;
			p.rewards.Add(daily);
		}
	}

	// A social identity registers once; registering it again gives its account.
	Player Register(string type, string socialId, string name)
	{
		string key = socialId != "" ? Key(type, socialId) : Guid.NewGuid().ToString("N");
		if (players.TryGetValue(key, out Player existing)) return existing;
		JsonNode start = seed["newUser"];
		Player p = NewPlayer(key, name, type, start["cards"]);
		p.uid = players.Values.Max(x => x.uid) + 1;
		if (name == "") p.name = "Player" + p.uid;
		p.coin = (int)start["coin"];
		p.diamond = (int)start["diamond"];
		p.friendPoint = (int)start["friendPoint"];
		p.inventorySize = (int)start["inventorySize"];
		p.friendRoom = (int)start["friendRoom"];
		p.stamina = MaxStamina(p);
		p.lastLogin = Now();
		p.rewards = seed["rewards"].Deserialize<List<Reward>>(options);
		p.mails = seed["mails"].Deserialize<List<Mail>>(options);
		p.mails.ForEach(m => m.createDate = Now());
		foreach (int uid in start["friends"].AsArray().Select(u => (int)u))
		{
			p.friends.Add(uid);
			ByUid(uid).friends.Add(p.uid);
		}
		return p;
	}

	// The first five cards make the team and the first is the helper.
	Player NewPlayer(string key, string name, string type, JsonNode cards)
	{
		var p = new Player { key = key, name = name, type = type };
		foreach (JsonNode c in cards.AsArray()) NewCard(p, (int)c[0], (int)c[1]);
		p.team = p.cards.Take(5).Select(c => c.cardId).ToList();
		p.helperCardId = p.cards[0].cardId;
		players[key] = p;
		return p;
	}

	Player ByUid(int uid) => players.Values.FirstOrDefault(p => p.uid == uid);

	static int Now() => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

	// ---- the user's figures ----

	// The total exp that reaches a user level, and the caps that grow with the level.
	static int UserExp(int level) => 25 * (level - 1) * level;
	static int MaxStamina(Player p) => 20 + p.level;

	void AddExp(Player p, int exp)
	{
		p.exp += exp;
		while (p.exp >= UserExp(p.level + 1))
		{
			p.level++;
			p.stamina = Math.Max(p.stamina, MaxStamina(p));
		}
	}

	void Pay(Player p, string currency, int amount)
	{
		int have = currency == "coin" ? p.coin : currency == "diamond" ? p.diamond : p.friendPoint;
		if (have < amount) throw new Refused(2, "Not enough " + currency + ".");
		if (currency == "coin") p.coin -= amount;
		else if (currency == "diamond") p.diamond -= amount;
		else p.friendPoint -= amount;
	}

	int Price(string name) => (int)seed["prices"][name];

	object UserJson(Player p) => new
	{
		p.uid, p.name, loginType = p.type, p.level, accumulativeLevelExp = p.exp,
		p.coin, p.diamond, p.friendPoint, currentStamina = p.stamina, maxStamina = MaxStamina(p), teamSize = 40 + 5 * p.level, teamRoom = 1 + p.level / 10,
		p.friendRoom, p.helperCardId, helperCard = CardOf(p, p.helperCardId), newFriendRequest = p.requests.Count,
		newReward = p.rewards.Count(r => r.claimed == 0 && !Locked(p, r)), collectedMonsterIds = p.collected,
		inventory = new { p.cards, size = p.inventorySize }, currentTeam = new { cardIds = p.team }, friends = p.friends.Select(f => Summary(ByUid(f), 0)),
		dataArray = new { newFlag = new { mission = p.rewards.Count(r => r.quest == "MISSION" && r.claimed == 0 && !Locked(p, r)), reward = p.rewards.Count(r => r.quest == "REWARD" && r.claimed == 0), shop = 0 } }
	};

	// Another player as friend or helper.
	object Summary(Player f, int anonymous) => new { f.uid, f.name, f.level, anonymous, f.lastLogin, f.helperCardId, helperCard = CardOf(f, f.helperCardId) };

	object Friends(Player p) => new { friends = p.friends.Select(f => Summary(ByUid(f), 0)) };

	// The login: the user, the zones open to the user (a zone opens with its first floor) and the session's texts.
	object Session(Player p) => new
	{
		user = UserJson(p), uniqueKey = p.key, recoverStaminaInfos = seed["recoverStaminaInfos"], dailyMessage = (string)seed["dailyMessage"], messages = seed["messages"],
		bookmarkCards = p.bookmarks, viewedCards = p.viewed,
		// The settings menu tree, the wallet heartbeat and the lucky draw's ads banner, at this server's address.
		preferenceMenu = JsonNode.Parse(seed["menu"].ToJsonString().Replace("{base}", baseUrl)),
		heartbeatQQUrl = baseUrl + "qq/heartbeatCall.php", heartbeatWXUrl = baseUrl + "wx/heartbeatCall.php",
		luckyDrawAds = new { url = baseUrl + "ads/" + seed["luckyDrawAds"]["size"] + ".png", desc1 = (string)seed["luckyDrawAds"]["desc1"], desc2 = (string)seed["luckyDrawAds"]["desc2"], drawMonsterIds = seed["luckyDrawAds"]["drawMonsterIds"] },
		// The seven-day calendar runs over a player's first seven days of play.
		sevenDays = p.loginDays is > 0 and <= 7 ? new { data = new { heading = (string)seed["sevenDays"]["heading"], currentDay = p.loginDays, rewards = seed["sevenDays"]["rewards"] } } : null,
		zones = world.Where(z => z["stages"] != null).Select(z => (id: (int)z["zoneId"], story: (string)z["type"] == "STORY", floors: z["stages"].AsArray().SelectMany(s => s["floors"].AsArray()).Select(f => (int)f["floorId"]).ToList()))
			.Where(z => z.story || floorOrder.IndexOf(z.floors[0]) == 0 || p.cleared.Contains(floorOrder[floorOrder.IndexOf(z.floors[0]) - 1]))
			.Select(z => new { zoneId = z.id, isNew = !z.floors.Any(p.cleared.Contains), isBonusAvailable = seed["bonusZones"].AsArray().Any(b => (int)b == z.id) })
	};

	// ---- cards ----

	static int CardExp(int[] m, int level) => (int)Math.Ceiling(Math.Pow(level - 1, 2) * m[11] * 52.06164);
	static int CardLevel(int[] m, int exp) => Math.Min(m[10], (int)Math.Floor(Math.Sqrt(exp / (m[11] * 52.06164))) + 1);

	static Card CardOf(Player p, int cardId) => p.cards.Find(c => c.cardId == cardId);

	Card NewCard(Player p, int monsterId, int level)
	{
		var card = new Card { cardId = p.nextCardId++, monsterId = monsterId, level = level, exp = CardExp(monsters[monsterId], level), created = Now() };
		p.cards.Add(card);
		if (!p.collected.Contains(monsterId)) p.collected.Add(monsterId);
		return card;
	}

	static void Space(Player p, int count)
	{
		if (p.cards.Count + count > p.inventorySize) throw new Refused(2, "Not enough inventory space.");
	}

	// Cards at level 1 picked with a seeded random, fewer stars more often; materials are the evolve and
	// upgrade monsters.
	List<Card> Draw(Player p, bool material, int count)
	{
		Space(p, count);
		var pool = monsters.Values.Where(m => (m[3] == 6 || m[3] == 7) == material).ToList();
		var random = new Random((int)seed["drawSeed"] + p.uid * 1000 + p.drawCount++);
		return Enumerable.Range(0, count).Select(_ =>
		{
			int pick = random.Next(pool.Sum(m => 6 - m[5]));
			return NewCard(p, pool.First(m => (pick -= 6 - m[5]) < 0)[0], 1);
		}).ToList();
	}

	// The cards' merge exp (half again from the target's element) goes to the target; each card costs 100
	// coins per level.
	object Merge(Player p, int targetId, List<int> ids)
	{
		Card target = CardOf(p, targetId) ?? throw new Refused(6, "No such card.");
		List<Card> used = ids.Select(id => CardOf(p, id) ?? throw new Refused(6, "No such card.")).ToList();
		if (used.Any(c => c == target || p.team.Contains(c.cardId) || c.cardId == p.helperCardId)) throw new Refused(5, "A card in use cannot be merged.");
		int coin = used.Sum(c => c.level * 100);
		Pay(p, "coin", coin);
		int[] tm = monsters[target.monsterId];
		target.exp = Math.Min(CardExp(tm, tm[10]), target.exp + (int)used.Sum(c =>
		{
			int[] m = monsters[c.monsterId];
			return (m[15] + m[16] * (c.level - 1)) * (m[4] == tm[4] ? 1.5 : 1);
		}));
		target.level = CardLevel(tm, target.exp);
		p.cards.RemoveAll(used.Contains);
		return new { coin, bonus = 0, card = target };
	}

	// ---- floors and rewards ----

	void Entered(Player p, Func<string, string> arg)
	{
		if (p.entered == 0 || arg("floorId") != p.entered.ToString() || arg("hash") != p.hash) throw new Refused(5, "This floor was not entered.");
	}

	// Gains from the floor's data: its coins and exp, the enemies' kill coins and their loot; friend points
	// for a helper (more for a friend).
	object Clear(Player p)
	{
		JsonNode floor = floors[p.entered];
		bool stageClear = lastOfStage[p.entered] == p.entered && p.cleared.Add(p.entered);
		p.cleared.Add(p.entered);
		p.entered = 0;
		int coinGain = (int)floor["coin"], diamonds = 0, friendpoint = p.helperUid == 0 ? 0 : p.friends.Contains(p.helperUid) ? 10 : 5;
		var loots = new List<object>();
		foreach (JsonNode enemy in floor["waves"].AsArray().SelectMany(w => w.AsArray()))
		{
			int[] m = monsters[(int)enemy["monsterId"]];
			coinGain += m[19] + m[20] * ((int)enemy["level"] - 1);
			JsonNode loot = enemy["lootItem"];
			string type = (string)loot?["type"];
			int amount = (int?)loot?["amount"] ?? 1;
			if (type == "money") coinGain += amount;
			if (type == "diamond") diamonds += amount;
			if (type == "monster" && p.cards.Count < p.inventorySize)
				loots.Add(new { type, amount = 1, card = NewCard(p, (int)loot["card"]["monsterId"], (int?)loot["card"]["level"] ?? 1) });
			else if (type == "money" || type == "diamond") loots.Add(new { type, amount });
		}
		p.coin += coinGain;
		p.diamond += diamonds;
		p.friendPoint += friendpoint;
		AddExp(p, (int)floor["exp"]);
		return new { coinGain, expGain = (int)floor["exp"], diamonds, friendpoint, loots, stageClear, selfUser = new { p.uid, p.name, p.level, score = coinGain }, user = UserJson(p) };
	}

	static bool Locked(Player p, Reward r) => p.level < r.levelRequired;

	static object RewardJson(Player p, Reward r) => new
	{
		r.rewardId, r.rewardType, rewardValue = r.rewardValue.ToString(), extraValue = r.extraValue.ToString(), r.claimed, r.title, r.displayOrder,
		category = r.quest, isLocked = Locked(p, r), lockedCurrent = p.level, lockedTarget = r.levelRequired
	};

	// Gives a reward once (Reward.Type: 1 diamond, 2 coin, 3 cards of a monster, 4 friend points, 5 stamina,
	// 6 a lucky draw, 13 friend slots, 14 inventory space); returns its value.
	int Claim(Player p, Reward r, List<Card> cards)
	{
		if (r.claimed == 1) throw new Refused(4, "This reward has already been claimed.");
		if (Locked(p, r)) throw new Refused(9, "This reward is not open yet.");
		switch (r.rewardType)
		{
			case 1: p.diamond += r.rewardValue; break;
			case 2: p.coin += r.rewardValue; break;
			case 3:
				Space(p, Math.Max(1, r.extraValue));
				for (int i = 0; i < Math.Max(1, r.extraValue); i++) cards.Add(NewCard(p, r.rewardValue, 1));
				break;
			case 4: p.friendPoint += r.rewardValue; break;
			case 5: p.stamina = Math.Max(p.stamina, MaxStamina(p)); break;
			case 6: cards.AddRange(Draw(p, false, r.rewardValue)); break;
			case 13: p.friendRoom += r.rewardValue; break;
			case 14: p.inventorySize += 5 * r.rewardValue; break;
		}
		r.claimed = 1;
		return r.rewardValue;
	}
}
