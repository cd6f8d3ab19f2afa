using System.Collections.Generic;

/// <summary>
/// A player as the server sends it (login, user info and the replies that change the user).
/// Exp is the total; the level's bounds come with it, so the exp within the level follows.
/// </summary>
public class User
{
	public int uid, level, accumulativeLevelExp, levelMinExp, levelMaxExp, coin, diamond, friendPoint;
	public int currentStamina, maxStamina, teamSize, teamRoom, friendRoom, helperCardId, newFriendRequest, newReward;
	public string name = string.Empty, loginType = string.Empty;
	public bool isVIPUpgraded;
	public Card helperCard;
	public List<int> collectedMonsterIds = new List<int>();
	public Inventory inventory = new Inventory();
	public Team currentTeam = new Team();
	public List<Helper> friends = new List<Helper>();
	public DataArray dataArray = new DataArray();

	public int currentLevelExp
	{
		get { return accumulativeLevelExp - levelMinExp; }
	}

	public int currentLevelMaxExp
	{
		get { return levelMaxExp - levelMinExp; }
	}

	public int totalFriends
	{
		get { return friends.Count; }
	}

	public bool isFriendsFull
	{
		get { return friends.Count >= friendRoom; }
	}

	/// <summary>
	/// Puts the saved team (currentTeam.cardIds) back into the five slots, dropping unsaved edits.
	/// </summary>
	public void ResetTeam()
	{
		for (int i = 0; i < 5; i++)
		{
			currentTeam.cards[i] = i < currentTeam.cardIds.Count ? inventory.GetCard(currentTeam.cardIds[i]) : null;
		}
	}

	/// <summary>
	/// Counts of what is new in the mission, reward and shop menus.
	/// </summary>
	public class DataArray
	{
		public NewFlag newFlag = new NewFlag();
	}

	public class NewFlag
	{
		public int mission, reward, shop;
	}
}
