/*
 * Turns a server reward record into display data: it parses the numeric values, works out an
 * optional countdown, and folds RANDOM_CARDS into CARD. rewardCard and GetRewardDetailByType build
 * the card, or the localized line, shown for a reward.
 */
using System;

public class Reward
{
	public enum Type
	{
		NONE,
		DIAMOND,
		COIN,
		CARD,
		FRIENDPOINT,
		RECOVERY,
		LUCKYDRAW,
		SPECIFIC_MONSTER,
		TOTAL_2,
		TOTAL_3,
		TOTAL_4,
		TOTAL_5,
		TOTAL_10,
		FRIEND_SLOT,
		INVENTORY,
		/// <summary>
		/// Members without explicit values are numbered 0 to 14 in order; the last three use fixed
		/// codes, so a server integer outside all of these casts to an unnamed value.
		/// </summary>
		RENTAL_CARD = 21,
		RENTAL_HELPER = 105,
		RANDOM_CARDS = 16
	}

	public int rewardId;

	public Reward.Type rewardType;

	public string title;

	public string message;

	public bool isNew;

	public bool claimed;

	public int rewardValue;

	public int extraValue;

	public bool isLocked;

	public int displayOrder;

	public string category = string.Empty;

	public string remainTimeString = string.Empty;

	public int lockedCurrent = 15;

	public int lockedTarget = 20;

	public Reward(GameJSON.Reward json)
	{
		this.rewardId = json.rewardId;
		this.category = json.category;
		this.rewardType = (Reward.Type)json.rewardType;
		// An unparsable rewardValue becomes -1, and an unparsable extraValue becomes 0.
		if (!int.TryParse(json.rewardValue, out this.rewardValue))
		{
			this.rewardValue = -1;
		}
		if (!int.TryParse(json.extraValue, out this.extraValue))
		{
			this.extraValue = 0;
		}
		this.title = json.title;
		this.message = json.title;
		this.claimed = (json.claimed == 1);
		this.isLocked = json.isLocked;
		this.lockedCurrent = json.lockedCurrent;
		this.lockedTarget = json.lockedTarget;
		// The countdown shows only when both timestamps are non-zero and at
		// most 604800 seconds (7 days) remain.
		int secondsLeft = json.endTimestamp - Common.getTimeStamp();
		if (json.endTimestamp == 0 || json.startTimestamp == 0 || secondsLeft > 604800)
		{
			this.remainTimeString = string.Empty;
		}
		else
		{
			this.remainTimeString = Common.GetRemainingTimeString(secondsLeft, true);
		}
		// RANDOM_CARDS is presented as CARD with rewardValue 0, so rewardCard then builds a card
		// for monster id 0.
		if (this.rewardType == Reward.Type.RANDOM_CARDS)
		{
			this.rewardType = Reward.Type.CARD;
			this.rewardValue = 0;
		}
		this.displayOrder = json.displayOrder;
	}

	public Card rewardCard
	{
		get
		{
			if (this.rewardType == Reward.Type.CARD)
			{
				return new Card(this.rewardValue, 1);
			}
			return null;
		}
	}

	public static string GetRewardDetailByType(Reward.Type type, int detail, int extraValue)
	{
		// Types with no case, such as NONE, the TOTAL_ values and the rental types, return an
		// empty string. For CARD, an extraValue above 1 appends a count, e.g. 3 adds x3 after the
		// card name.
		string result = string.Empty;
		switch (type)
		{
		case Reward.Type.CARD:
		{
			Card card = new Card(detail, 1);
			if (extraValue > 1)
			{
				result = card.name + " x" + extraValue;
			}
			else
			{
				result = card.name;
			}
			break;
		}
		case Reward.Type.COIN:
			result = Locale.t("LABEL_112") + Common.number(detail);
			break;
		case Reward.Type.DIAMOND:
			result = Locale.plural((long)detail, "LABEL_111", string.Empty);
			break;
		case Reward.Type.FRIENDPOINT:
			result = Locale.t("LABEL_84_1", new object[]
			{
				"@num",
				Common.number(detail)
			});
			break;
		case Reward.Type.RECOVERY:
			result = Locale.t("MENU_124");
			break;
		case Reward.Type.LUCKYDRAW:
			result = Locale.t("LABEL_109");
			break;
		case Reward.Type.SPECIFIC_MONSTER:
			result = Locale.t("LABEL_173");
			break;
		case Reward.Type.FRIEND_SLOT:
			result = Locale.t("MENU_126");
			break;
		case Reward.Type.INVENTORY:
			result = Locale.t("MENU_125");
			break;
		}
		return result;
	}
}
