/*
 * Describes one scroll-menu entry: a display title, an action code and a list of child entries, so
 * entries can be built into a tree by adding children after construction.
 */
using System.Collections.Generic;

public class ScrollMenuOptionData
{
  /// <summary>
  /// Codes are grouped by thousands per menu (1xxx Home, 2xxx Friends, 3xxx Tools, 4xxx GameCenter,
  /// 5xxx Monsters); NONE is 0, which is also the value of an unset ActionId.
  /// </summary>
  public enum ActionId
  {
    // 菜单 Home
    NEWS               = 1001,
    CARDS_COLLECTION   = 1002,
    GAME_CENTER        = 1003,
    SETTING            = 1004,
    GUIDES             = 1005,
    SIGN_OUT           = 1006,
    OFFICAL_SITE       = 1007,
    USERNAME_CHANGE    = 1008,
    THANKS             = 1009,
    CREDITS            = 1010,
    // 友友菜单 Friends
    FRIEND_LIST        = 2001,
    MY_UID             = 2002,
    MESSAGE_BOX        = 2003,
    SEND_MESSAGE       = 2004,
    // 道具菜单 Tools
    CAST_STORE         = 3001,
    STAMINA_RECOVERY   = 3002,
    ENHANCE_INVENTORY  = 3003,
    // 游戏中心 GameCenter
    FRIENDS_BONUS      = 4001,
    GASHAPON           = 4002,
    // 魔物菜单 Monsters
    TEAM_SETTING       = 5001,
    POWER_UP           = 5002,
    EVOLUTION          = 5003,
    SELLING            = 5004,
    BOX                = 5005,
    MODIFY_MONSTER     = 5006,
    MONSTER_STATUS     = 5007,
    BACK               = 5008,
    SET_FAVOURITY      = 5009,
    NONE               = 0
  }

  public readonly string title;
  public readonly ActionId actionId;
  /// <summary>
  /// Starts empty, so children can be added without a null check; the field is public and not
  /// readonly, so callers may replace the list.
  /// </summary>
  public List<ScrollMenuOptionData> subScrollMenuOptionData = new List<ScrollMenuOptionData>();

  public ScrollMenuOptionData(string title, ActionId actionId)
  {
    this.title = title;
    this.actionId = actionId;
  }

  /// <summary>
  /// Appends any child entry to the end, keeping insertion order; duplicates and null are not
  /// rejected.
  /// </summary>
  public void addSubToolsOption(ScrollMenuOptionData scrollMenuOptionData) {
    subScrollMenuOptionData.Add(scrollMenuOptionData);
  }
}
