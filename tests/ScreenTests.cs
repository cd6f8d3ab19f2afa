using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The menu screens and services on a started program, against the server and Tencent stand-ins.
public class ScreenTests : IDisposable
{
	readonly IDisposable run = StartTests.Start();

	public void Dispose() => run.Dispose();

	// The started program signed in with QQ as a new player, on the world map.
	static User Boot()
	{
		StartTests.SignIn("QQ");
		return Game.runtimeData.user;
	}

	static void Call(Action<Action> start)
	{
		bool done = false;
		start(() => done = true);
		Assert.True(Engine.RunUntil(() => done, 10f));
	}

	static void Open(ViewIndex view, View.ViewData data = null)
	{
		ViewController.SwitchView(view, data);
		Idle(view);
	}

	// Runs frames until the view is on screen and no switch runs.
	static void Idle(ViewIndex view)
	{
		Assert.True(Engine.RunUntil(() => ViewController.currentViewIndex == view && ViewController.switchFlowStep == ViewController.SwitchFlowStep.STAND_BY, 10f), "not on " + view + ": " + string.Join("\n", Engine.errors));
	}

	static void Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		Assert.True(target != null, "no " + name);
		target.SendMessage("OnTap", null, SendMessageOptions.DontRequireReceiver);
		Engine.Step(1 / 30f);
	}

	// What the device prints while a tap is handled: the engine stand-in prints each URL it is asked to open.
	static string Opened(string name)
	{
		var log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		Tap(name);
		Console.SetOut(console);
		return log.ToString();
	}

	// When the SDK last shared a picture.
	static DateTime Shared() => Directory.GetFiles(Application.persistentDataPath, "share_*.png").Select(File.GetLastWriteTimeUtc).DefaultIfEmpty().Max();

	static string Dialog()
	{
		GameObject dialog = GameObject.Find("PopUpDialog");
		return dialog == null ? null : dialog.GetComponent<PopUpDialog>().title_TM.text + "|" + dialog.GetComponent<PopUpDialog>().message_TM.text;
	}

	[Fact]
	public void Rewards()
	{
		User user = Boot();
		Call(done => Game.DailyUpdate(done));
		Open(ViewIndex.QUEST_MENU);
		Tap("ListItem2");
		Idle(ViewIndex.SOCIAL_REWARD);
		Func<ScrollMenuOption[]> rows = () => GameObject.FindObjectsOfType(typeof(ScrollMenuOption)).Cast<ScrollMenuOption>().OrderBy(r => r.name).ToArray();
		Action<string> tapRow = title => Tap(rows().First(r => r.title_TM.text == title).name);
		Assert.Equal(Game.GetSortedReward(Game.runtimeData.rewards, RewardDisplayType.BASIC).Select(r => r.title), rows().Select(r => r.title_TM.text));

		// Stamina is full: the stamina reward is refused.
		tapRow("Daily stamina");
		Assert.Equal("|Your stamina is already full.", Dialog());
		Tap("DialogButton0");

		// The inventory is full: a card waits for room, here bought with a diamond.
		Game.runtimeData.user.inventory.size = Game.runtimeData.user.inventory.cards.Count;
		tapRow("A sun god joins you");
		Assert.Equal("Your inventory is full. Extend it or sell some cards.|", Dialog());
		Tap("DialogButton0");
		Assert.True(Engine.RunUntil(() => !Game.runtimeData.user.inventory.isFull, 5f));
		Idle(ViewIndex.SOCIAL_REWARD);

		// The coins: a claim with the Tencent pay token, the gold cut-scene, and the list again.
		tapRow("Welcome coins");
		Tap("DialogButton0");
		Assert.True(Engine.RunUntil(() => GameObject.Find("Cutscene") != null, 5f));
		Assert.Equal("Gold +3000", GameObject.Find("Cutscene").GetComponent<TextMesh>().text);
		Idle(ViewIndex.SOCIAL_REWARD);
		Assert.Equal(user.coin + 3000, Game.runtimeData.user.coin);
		// The header shows the user as the server last sent it.
		Assert.Equal((user.coin + 3000).ToString(), MenuLayer.GetHeader().gold_TM.text);

		// Claimed again, it is refused with the server's message; its OK leads back to the list.
		tapRow("Welcome coins");
		Tap("DialogButton0");
		Assert.True(Engine.RunUntil(() => Dialog() == "|This reward has already been claimed.", 5f));
		Tap("DialogButton0");
		Idle(ViewIndex.SOCIAL_REWARD);

		// Claim-all: no coins are left; the diamonds are claimed together.
		Tap("ListButton");
		Tap("SortOption1");
		Assert.Equal("Nothing to claim|There is no reward of this kind to claim.", Dialog());
		Tap("DialogButton0");
		Tap("ListButton");
		Tap("SortOption0");
		Assert.True(Engine.RunUntil(() => GameObject.Find("Cutscene") != null, 5f));
		Idle(ViewIndex.SOCIAL_REWARD);
		Assert.Equal(user.diamond - 1 + 5, Game.runtimeData.user.diamond);
		Assert.Equal((user.diamond - 1 + 5).ToString(), MenuLayer.GetHeader().diamond_TM.text);
		Tap("BackButton");
		Idle(ViewIndex.QUEST_MENU);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DiamondShop()
	{
		User user = Boot();
		bool back = false;
		new DiamondRequire(() => back = true);
		Tap("DialogButton0");
		Idle(ViewIndex.SHOP_DIAMOND_MENU);
		Assert.Equal(new[] { "6 diamonds", "30 diamonds", "98 diamonds" }, new[] { 0, 1, 2 }.Select(i => GameObject.Find("ListItem" + i).GetComponent<ScrollMenuOption>().title_TM.text));

		// The billing stand-in answers unpaid: a notice, then the shop again with no diamonds given.
		Tap("ListItem1");
		Assert.Equal("Buy 30 diamonds and get 33?|The bonus comes with the purchase.", Dialog());
		Tap("DialogButton0");
		Assert.True(Engine.RunUntil(() => Dialog() == "|The purchase was not completed.", 5f));
		Tap("DialogButton0");
		Idle(ViewIndex.SHOP_DIAMOND_MENU);
		Assert.Equal(user.diamond, Game.runtimeData.user.diamond);

		Core.Config.disablePurchaseButton = true;
		new DiamondRequire(() => back = true);
		Core.Config.disablePurchaseButton = false;
		Assert.Equal("Shop closed|Purchases are not available now.", Dialog());
		Tap("DialogButton0");
		Assert.True(back);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DrawResult()
	{
		Boot();
		Call(done => Game.LuckyDraw("diamond", 2, done, null, false, null));
		Game.runtimeData.luckyDrawType = Game.RuntimeData.LuckyDrawType.DIAMOND;
		Game.runtimeData.afterLuckyDrawView = ViewIndex.TEAM_TAB_TEAM;
		int fresh = Game.runtimeData.lastLuckyDrawCards.Select(c => c.monsterId).Distinct().Count(id => !Game.runtimeData.storedCollectedMonstersId.Contains(id));
		Open(ViewIndex.SHOP_DRAWCARDS_RESULT);
		Transform grid = GameObject.Find("Cards").transform;
		Assert.Equal(2, grid.GetComponentsInChildren<MenuIcon>().Length);
		Assert.Empty(grid.GetComponentsInChildren<CardIcon>());

		// A tap reveals the cards one by one; a new card opens its card view until tapped.
		Tap("TouchDetection");
		int cardViews = 0;
		Assert.True(Engine.RunUntil(() => {
			if (GameObject.Find("TapDetection") != null) { cardViews++; Tap("TapDetection"); }
			return Shown("RightButton") && iTouch.enable;
		}, 30f));
		Assert.Equal(Game.runtimeData.lastLuckyDrawCards.Select(c => c.cardId), grid.GetComponentsInChildren<CardIcon>().Select(c => c.card.cardId));
		Assert.Equal(fresh, cardViews);

		// The share offer: the QQ zone share shows the share page, the screenshot goes to the SDK, and the page
		// closes once the share reports done.
		Tap("LeftButton");
		DateTime shared = Shared();
		Tap("DialogButton1");
		Assert.True(Engine.RunUntil(() => Shared() > shared || !Shown("LuckyDrawTen_Prefab"), 10f));
		Assert.True(Shared() > shared);
		Assert.True(Engine.RunUntil(() => !Shown("LuckyDrawTen_Prefab"), 5f));
		Tap("RightButton");
		Idle(ViewIndex.TEAM_TAB_TEAM);
		Assert.Empty(Engine.errors);
	}

	static bool Shown(string name) => GameObject.Find(name) != null;

	[Fact]
	public void CardViews()
	{
		User user = Boot();
		// The icon of a gold water card: its sprite, its element frame, darkened, see-through.
		Card gold = new Card(3, 10);
		CardIcon icon = CardIcon.Create(gold, null);
		icon.SetFakeBorder(gold.element);
		Assert.Equal(icon.tk2dIcon_Sprite.GetSpriteIdByName("0003"), icon.tk2dIcon_Sprite.spriteId);
		Assert.Equal(icon.fakeBorder_Sprite.GetSpriteIdByName("FRAME_WATER"), icon.fakeBorder_Sprite.spriteId);
		icon.SetDarken(true);
		Assert.Equal(new Color(0.282f, 0.282f, 0.282f, 1), icon.tk2dIcon_Sprite.color);
		icon.SetTransparent(true);
		Assert.Equal(0.6f, icon.tk2dIcon_Sprite.color.a);

		// A long tap pops up the card's details: its frame and a star per star.
		icon.SendMessage("OnLongTap");
		Assert.True(Engine.RunUntil(() => Shown("TapDetection"), 5f));
		CardView view = (CardView)GameObject.FindObjectsOfType(typeof(CardView)).FirstOrDefault();
		Assert.Equal(("Sea Dragon", "10", "/ 70"), (view.cardFrame.frameComponents.name_TC.Text, view.cardFrame.frameComponents.lv_TC.Text, view.cardFrame.frameComponents.maxLv_TC.Text));
		RareStarIcon[] stars = view.GetComponentsInChildren<RareStarIcon>();
		Assert.Equal(4, stars.Length);
		Assert.True(stars[0].effectFlash_PS.playOnAwake);
		Tap("TapDetection");
		Assert.True(Engine.RunUntil(() => !Shown("CardView_Prefab"), 5f));

		// A new gold card is revealed with the get and change animations; the first tap shares it
		// with the QZone overlay.
		Game.runtimeData.isNewCard = true;
		bool left = false;
		DateTime shared = Shared();
		CardViewController.CardGet(gold, () => left = true);
		Assert.True(Engine.RunUntil(() => Shown("CardGetAnimation_Prefab"), 5f));
		Assert.True(Engine.RunUntil(() => Shown("CardChangedAnimation_Prefab") && !Shown("CardGetAnimation_Prefab"), 10f));
		Assert.True(Engine.RunUntil(() => Shown("TapDetection"), 10f));
		Tap("TapDetection");
		Assert.True(Engine.RunUntil(() => Shown("QZone") && GameObject.Find("QZone").GetComponent<QZoneShare>().UserUID.Text.Contains("ID: " + user.uid), 5f));
		Assert.True(Engine.RunUntil(() => left && Shared() > shared, 10f));

		// Evolution: the materials in their slots, the new-card animation, then the changed card.
		Card sprite = user.inventory.cards.First(c => c.monsterId == 1);
		Game.runtimeData.monsterEvolveTarget = new Monster(1);
		left = false;
		CardViewController.Evolute(sprite, () => left = true);
		Assert.True(Engine.RunUntil(() => Shown("Food1") && !Shown("Food2"), 5f));
		Assert.True(Engine.RunUntil(() => Shown("CardNewAnimation_Prefab"), 10f));
		Assert.True(Engine.RunUntil(() => Shown("TapDetection"), 15f));
		Tap("TapDetection");
		Assert.True(Engine.RunUntil(() => left, 5f));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TeamEdit()
	{
		User user = Boot();
		Card[] team = user.currentTeam.cards.Values.ToArray();
		Card spare = user.inventory.cards.Single(c => !team.Contains(c));
		Open(ViewIndex.TEAM_SELECTION_MULTI);
		var view = (Team_SetMultiTeammate_View)ViewController.currentView;
		Func<Card, GridViewDataCardIcon> icon = card => view.gridPrefab.GetAvailableItems().Single(i => i.Key.card == card).Value;
		Action<Card> pick = card => { icon(card).cardIcon.SendMessage("OnTap"); Engine.Step(1 / 30f); };
		Assert.Equal(("L", "3"), (icon(team[0]).addOn.topText_TC.Text, icon(team[2]).addOn.topText_TC.Text));
		Assert.False(icon(spare).canSelect);

		// A free slot takes the spare card; OK writes the team.
		pick(team[2]);
		pick(spare);
		Tap("RightButton");
		Idle(ViewIndex.TEAM_TAB_TEAM);
		// The team tab shows and sends the changed team; the user comes back from the server with it.
		Assert.Equal(spare.cardId, GameObject.Find("TeamCard2").GetComponent<CardIcon>().card.cardId);
		Assert.True(Engine.RunUntil(() => Game.runtimeData.user != user, 5f));
		user = Game.runtimeData.user;
		Assert.Equal(new[] { team[0], team[1], spare, team[3], team[4] }.Select(c => c.cardId), user.currentTeam.cards.Values.Select(c => c.cardId));
		team = team.Select(c => user.inventory.GetCard(c.cardId)).ToArray();

		// Over the team cost a card cannot be picked: a tap shows it instead. Back leaves the team as it was.
		user.teamSize = user.currentTeam.cards.Values.Sum(c => c.size) - 1;
		Open(ViewIndex.TEAM_SELECTION_MULTI);
		view = (Team_SetMultiTeammate_View)ViewController.currentView;
		pick(team[1]);
		pick(team[2]);
		Assert.Contains("Over cost", icon(team[2]).addOn.midText_TC.Text);
		Assert.True(Engine.RunUntil(() => Shown("TapDetection"), 5f));
		Tap("TapDetection");
		Assert.True(Engine.RunUntil(() => !Shown("CardView_Prefab") && iTouch.enable, 5f));
		Tap("BackButton");
		Idle(ViewIndex.TEAM_TAB_TEAM);
		Assert.Equal(team[1], user.currentTeam.cards[1]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TeamSizeBar()
	{
		Boot();
		// The team edit shows its size bar once on each visit and takes it along when it leaves.
		Tap("Tab_Team");
		Idle(ViewIndex.TEAM_TAB_TEAM);
		for (int visit = 0; visit < 2; visit++) {
			Tap("ListItem0");
			Idle(ViewIndex.TEAM_SELECTION_MULTI);
			Assert.Single(GameObject.FindObjectsOfType(typeof(MenuTitleBarSize)));
			Tap("BackButton");
			Idle(ViewIndex.TEAM_TAB_TEAM);
		}
		Tap("Tab_Shop");
		Idle(ViewIndex.SHOP_MENU);
		Assert.Empty(GameObject.FindObjectsOfType(typeof(MenuTitleBarSize)));
	}

	static string Title() => ViewController.titleBar.title_TM.text;

	static string[] Rows() => GameObject.FindObjectsOfType(typeof(ScrollMenuOption)).Cast<ScrollMenuOption>().OrderBy(r => r.name).Select(r => r.title_TM.text).ToArray();

	[Fact]
	public void ShopTab()
	{
		User user = Boot();
		Tap("Tab_Shop");
		Idle(ViewIndex.SHOP_MENU);
		// The server's lucky draw banner, from the server stand-in.
		Assert.True(Engine.RunUntil(() => GameObject.Find("AdsBanner_Prefab").transform.localScale.x > 0, 5f));

		// A diamond draw goes straight on to the result, which lists the cards (and reveals them); the back key comes back here.
		Tap("ListItem1");
		Idle(ViewIndex.SHOP_DRAWCARDS_RESULT);
		Assert.Equal(Shop_MainMenu_View.DRAW_COUNT, GameObject.Find("Cards").GetComponentsInChildren<MenuIcon>().Length);
		Assert.Equal(user.diamond - 10, Game.runtimeData.user.diamond);
		Input.PressKey(KeyCode.Escape);
		Idle(ViewIndex.SHOP_MENU);

		// Too few diamonds are left: the game offers the diamond shop instead.
		Tap("ListItem1");
		Assert.True(Engine.RunUntil(() => Dialog() == "You need more diamonds. Buy some?|", 5f));
		Tap("DialogButton1");
		Idle(ViewIndex.SHOP_MENU);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SocialTab()
	{
		Boot();
		// The world map's bottle opens the first page of the server's menu.
		Assert.Contains("OpenURL " + Core.Config.API_Base_URL + "help/forum?", Opened("WorldMapBottle_Prefab"));
		Tap("Tab_Social");
		Idle(ViewIndex.SOCIAL_MENU);
		Assert.Equal(new[] { "Quests", "Settings", "Help", "News" }, Rows());

		// The settings lead to the manual and Game Center.
		Tap("ListItem1");
		Idle(ViewIndex.PREFERENCES_MAINMENU);
		Assert.Equal(new[] { "Game manual", "Game Center" }, Rows());
		Tap("ListItem1");
		Idle(ViewIndex.PREFERENCES_GAMECENTER);
		Tap("BackButton");
		Idle(ViewIndex.PREFERENCES_MAINMENU);
		Tap("BackButton");
		Idle(ViewIndex.SOCIAL_MENU);

		// A server menu and back.
		Tap("ListItem3");
		Idle(ViewIndex.PREFERENCES_GENERIC_MENU);
		Assert.Equal("News", Title());
		Assert.Equal(new[] { "Events", "Updates" }, Rows());
		Tap("BackButton");
		Idle(ViewIndex.SOCIAL_MENU);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Preferences()
	{
		Boot();
		// The manual: topic, section, then the page in a scrolling message.
		Open(ViewIndex.PREFERENCES_GAME_MANUAL);
		Tap("ListItem1");
		Idle(ViewIndex.PREFERENCES_GAME_MANUAL_SUB);
		Assert.Equal((Locale.t("HELP_2"), Locale.t("HELP_2_5")), (Title(), GameObject.Find("ListItem4").GetComponent<ScrollMenuOption>().title_TM.text));
		Tap("ListItem0");
		Idle(ViewIndex.PREFERENCES_GAME_MANUAL_CONTENT);
		Assert.Equal((Locale.t("HELP_2_1"), Locale.t("HELP_2_1_1")), (Title(), ((ScrollMessage)GameObject.FindObjectsOfType(typeof(ScrollMessage)).FirstOrDefault()).text_TC.Text));

		// Game Center rows sign in to the platform's service first.
		Open(ViewIndex.PREFERENCES_GAMECENTER);
		Tap("ListItem0");
		Assert.True(Social.localUser.authenticated);

		// The server's menu: a sub-menu, and a partner link opened with the Tencent identity.
		var data = new View.ViewData();
		data.setParamObject(Preferences_GenericMenu_View.KEY_MENUITEMS, new PreferenceMenuItem(BaseJson.Parse<GameJSON.MenuItem>("{\"name\":\"Help\",\"subMenu\":[{\"name\":\"Guides\",\"subMenu\":[{\"name\":\"Forum\",\"url\":\"https://bangbang.qq.com/tos\"}]},{\"name\":\"Site\",\"url\":\"http://example.com/\"}]}")));
		Open(ViewIndex.PREFERENCES_GENERIC_MENU, data);
		Assert.Equal("Help", Title());
		Tap("ListItem0");
		Idle(ViewIndex.PREFERENCES_GENERIC_MENU);
		Assert.Equal("Guides", Title());
		string opened = Opened("ListItem0");
		Assert.Contains("OpenURL https://bangbang.qq.com/tos?", opened);
		Assert.Contains("openid=player1", opened);

		// Without items the menu cannot open.
		ViewController.SwitchView(ViewIndex.PREFERENCES_GENERIC_MENU);
		Assert.True(Engine.RunUntil(() => Dialog() == "Not available|This cannot be done now.", 5f));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TencentServices()
	{
		User user = Boot();
		TencentManager tencent = TencentManager.GetInstance();
		// The SDK's sign-in fields, parsed; a token refresh renews the token and resumes the paused action.
		TencentLoginData login = tencent.TC_GetLoginData();
		Assert.Equal(("player1", "desktop_m_qq", "00000000"), (login.openId, login.pf, login.channelId));
		bool resumed = false;
		TencentManager.successAction = () => resumed = true;
		tencent.TC_RefreshToken("qq", TencentManager.STATE_USER_SYNC);
		Assert.True(Engine.RunUntil(() => resumed, 5f));
		Assert.NotEqual(login.openKey, tencent.TC_GetLoginData().openKey);
		TencentManager.successAction = null;

		// The system mail box, and a mail's gift claimed.
		Call(done => Tencent_Mail.RequestMail(done, null, TencentMailType.REQUEST_SYSTEM_MAIL));
		Tencent_Mail mail = Assert.Single(MessageManager.GetInstance().mails);
		Assert.Equal(("Welcome", 3), (mail.title, mail.giftValue));
		Call(done => Tencent_Mail.ClaimMail(done, null, mail.mailId, login));
		Assert.Equal((user.diamond + 3, 0), (Game.runtimeData.user.diamond, MessageManager.GetInstance().mails.Count));

		// A screenshot goes to the SDK's share.
		DateTime shared = Shared();
		Call(done => Game.TencentShareScreenShot(done, TencentManager.ShareType.TC_NORMAL_SHARE, "Tower"));
		Assert.True(Engine.RunUntil(() => Shared() > shared, 5f));

		// The heartbeat, started by the sign-in at the login reply's address, tells the QQ service who plays, signed
		// with the session hash.
		Assert.StartsWith(Core.Config.API_Base_URL, Core.Config.heartbeatQQUrl);
		var listener = new System.Net.HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + StartTests.FreePort() + "/");
		listener.Start();
		var beat = listener.GetContextAsync();
		Core.Config.heartbeatQQUrl = listener.Prefixes.First() + "heartbeatCall.php";
		Assert.True(Engine.RunUntil(() => beat.IsCompleted, Core.Config.heartBeatInterval + 5));
		tencent.StopHeartBeat();
		listener.Stop();
		Assert.Contains("uid=" + user.uid, beat.Result.Request.Url.Query);
		Assert.Contains("hash=", beat.Result.Request.Url.Query);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void Ads()
	{
		// At start the game connects to Tapjoy with its app id.
		var log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		Core.Config.Tapjoy_AppId = "tapjoy-app";
		Boot();
		Core.Config.Tapjoy_AppId = string.Empty;
		Console.SetOut(console);
		Assert.Contains("Tapjoy connected", log.ToString());

		// A new banner is downloaded and cached; the same banner again comes from the cache at once.
		string image = Path.Combine(Application.persistentDataPath, "ad.png");
		File.WriteAllBytes(image, new Texture2D(1080, 400).EncodeToPNG());
		Game.runtimeData.luckyDrawAds = new Game.RuntimeData.LuckyDrawAds { url = new Uri(image).AbsoluteUri, desc1 = "Ten stars!", desc2 = string.Join("\n", Enumerable.Repeat("Lucky draw week.", 20)), drawMonsterIds = new[] { 3, 6, 9, 12, 15, 2, 5 } };
		AdsBanner banner = ResourcesManager.PrefabLoader.Load<AdsBanner>(ResourcesManager.PrefabLoader.ID.AdsBanner_Prefab);
		banner.Setup(Game.runtimeData.luckyDrawAds.url);
		Assert.Equal(Vector3.zero, banner.transform.localScale);
		Assert.True(Engine.RunUntil(() => banner.transform.localScale == new Vector3(0.5f, 0.5f, 1), 5f));
		AdsBanner cached = ResourcesManager.PrefabLoader.Load<AdsBanner>(ResourcesManager.PrefabLoader.ID.AdsBanner_Prefab);
		cached.Setup(Game.runtimeData.luckyDrawAds.url, false);
		Assert.Equal(new Vector3(0.5f, 0.5f, 1), cached.transform.localScale);

		// Its tap opens the draw's promotion: banner, six of the monsters, and the long text scrolling.
		banner.SetOnClick();
		banner.SendMessage("OnTap");
		Engine.Step(1 / 30f);
		DrawcardAdsDialog dialog = (DrawcardAdsDialog)GameObject.FindObjectsOfType(typeof(DrawcardAdsDialog)).FirstOrDefault();
		Assert.Equal(6, dialog.iconBase_T.childCount);
		Assert.Equal(Game.runtimeData.luckyDrawAds.desc2, dialog.GetComponentInChildren<ScrollMessage>().text_TC.Text);
		Assert.Null(GameObject.Find("Desc2"));
		Tap("Screen");
		Assert.True(Engine.RunUntil(() => GameObject.FindObjectsOfType(typeof(DrawcardAdsDialog)).FirstOrDefault() == null, 5f));
		File.Delete(image);
		Assert.Empty(Engine.errors);
	}
}
