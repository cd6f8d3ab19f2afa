using System.Collections.Generic;

/// <summary>
/// A player as the server sends it (login, user info and the replies that change the user).
/// Exp is the total; the exp within the level follows from the level curve.
/// </summary>
public class User
{
	public int uid, level, accumulativeLevelExp, coin, diamond, friendPoint;
	public int currentStamina, maxStamina, teamSize, teamRoom, friendRoom, helperCardId, newFriendRequest, newReward;
	public string name = string.Empty, loginType = string.Empty;
	public bool isVIPUpgraded;
	public Card helperCard;
	public List<int> collectedMonsterIds = new List<int>();
	public Inventory inventory = new Inventory();
	public Team currentTeam = new Team();
	public List<Helper> friends = new List<Helper>();
	public DataArray dataArray = new DataArray();

	/// <summary>
	/// The total exp that reaches a level: 25 * (level - 1) * level. The level's bounds follow the
	/// level, so a battle result that raises it shows the exp within the new level.
	/// </summary>
	public static int LevelToExp(int level)
	{
		return 25 * (level - 1) * level;
	}

	public int currentLevelExp
	{
		get { return accumulativeLevelExp - LevelToExp(level); }
	}

	public int currentLevelMaxExp
	{
		get { return LevelToExp(level + 1) - LevelToExp(level); }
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
