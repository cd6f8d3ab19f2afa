using System.Linq;

namespace GameJSON
{
	// Replies of the server's calls (see Game); each holds its data under "data".

	/// <summary>
	/// Login, register, daily update and user info all answer with the user and what the session
	/// shows; absent parts stay null and leave the runtime data as it was.
	/// </summary>
	public class Login : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public global::User user;
			public string uniqueKey;
			public ZoneState[] zones;
			public VipDetail vip;
			public global::Game.RuntimeData.AplleBannedType[] appleBanned;
			public global::RecoverStaminaInfo[] recoverStaminaInfos;
			public global::Game.RuntimeData.LuckyDrawAds luckyDrawAds;
			public global::MessageManager messages;
			public SevenDaysListData sevenDays;
			public int[] bookmarkCards, viewedCards;
			public string dailyMessage, stageMessage, stageMessageCustom, luckyDrawMessage, fullScreenAdsUrl, fullScreenAdsText;
			public MenuItem[] preferenceMenu;
			public string heartbeatQQUrl, heartbeatWXUrl;
		}

		public class ZoneState
		{
			public int zoneId;
			public bool isNew, isBonusAvailable;
		}
	}

	/// <summary>
	/// A binding key, whether it has an account, and the account the device used before, if any.
	/// </summary>
	public class UserKey : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public string uniqueKey;
			public bool exists;
			public global::Helper user;
		}
	}

	/// <summary>
	/// The waves of the entered floor with their loot, and the hash that clearing it must send back;
	/// on a race floor the racers' uids, the player's first.
	/// </summary>
	public class FloorEnter : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public string hash;
			public Enemy[][] waves;
			public int[] racers = new int[0];
			public global::User user;
		}
	}

	public class FloorClear : BaseJson
	{
		public Data data;

		public Card[] cards
		{
			get { return data.loots.Where(l => l.card != null).Select(l => l.card).ToArray(); }
		}

		public class Data : BaseData
		{
			public int coinGain, qqVipCoinGain, expGain, diamonds, friendpoint, previousRanking;
			public bool stageClear, breakRecord, isPassThrough, isQQVip;
			public LootItem[] loots = new LootItem[0];
			public RankingUser selfUser, passThroughUser;
			public RankingUser[] passThroughUserList = new RankingUser[0];
			public global::User user;
		}
	}

	public class RewardList : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public Reward[] rewards;
		}
	}

	/// <summary>
	/// amount is what the claim gave; cards are the cards it gave.
	/// </summary>
	public class RewardClaim : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public int diamondCompensated, amount;
			public bool pendingDiamond;
			public global::Card[] cards = new global::Card[0];
			public global::User user;
		}
	}

	public class LuckyDraw : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public global::Card[] cards;
			public global::Card extraCard;
			public global::User user;
		}
	}

	public class FriendList : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public global::Helper[] friends;
		}
	}

	public class MailList : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public Mail[] mails;
		}
	}

	public class NotificationList : BaseJson
	{
		public Data data;

		public class Data : BaseData
		{
			public Notification[] notifications;
		}
	}

	public class SevenDaysListData
	{
		public Data data;

		public class Data
		{
			public string heading;
			public int currentDay;
			public SevenDaysRewards[] rewards;
		}
	}
}
