/*
 * Shared declarations for the rest of the program: delegate signatures used as callback types,
 * enums that name background music, sound effects, notifications and views, and a struct that
 * reads one 4-byte value as a uint, an int or a float. Nothing here runs or keeps state. The enums
 * are only safe to change as long as their numeric values stay the same wherever they are stored
 * or compared.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public delegate void VoidDelegateT(Transform t);

/// <summary>
/// Delegates with ref parameters let the handler write back into the caller's variable, so the
/// caller sees any change after the invoke returns.
/// </summary>
public delegate void VoidDelegateRefBool(ref bool b);

public delegate void VoidDelegateRefFloat(ref float a);
public delegate void VoidDelegateRefFloatBool(ref float a, bool b);

public delegate void VoidDelegateRefInt(ref int a);

public delegate void VoidDelegateBool(bool a);
public delegate void VoidDelegateF(float a);
public delegate void VoidDelegateFF(float a, float b);

public delegate void VoidDelegateFloatRefBool(float a, ref bool b);

public delegate void VoidDelegateIntInt(int a, int b);
public delegate void VoidDelegateIntIntV3(int a, int b, Vector3 c);
public delegate void VoidDelegateIntIntRefbool(int a, int b, ref bool c);

public delegate void VoidDelegateRefIntArrayInt(ref int[] a, int b);

public delegate void VoidDelegateObj(object obj);

/// <summary>
/// A handler can change both percent and additionalPercentToMagnitude through ref, and the caller
/// reads the new values afterwards. The other six arguments are passed by value.
/// </summary>
public delegate void VoidDelegateEatGem(int a, int b, int c, Vector3 d, bool _fullCharge, ref float percent, ref float additionalPercentToMagnitude, int originalElement);

namespace TOS
{
    /// <summary>
    /// Members have no explicit values, so they count up from NONE = 0 in declaration order. NONE
    /// is therefore also default(BgmId). Inserting a member anywhere but the end shifts the value
    /// of every member after it.
    /// </summary>
    public enum BgmId
    {
        NONE,
        MAIN_THEME_DAY,
        MAIN_THEME_NIGHT,
        BATTLE,
        BATTLE_ASTROLOGY,
        BATTLE_BDUCK,
        BATTLE_DUNGEON,
        BOSS,
        BOSS_ASTROLOGY,
        BOSS_BDUCK,
        BOSS_DUNGEON,
        GAMEPLAY_RESULT,
        BATTLE_LEVEL_7,
        BOSS_LEVEL_7
    }

    /// <summary>
    /// Values are implicit and count from NONE = 0. The blank lines do not affect numbering, so
    /// NEW_CARD is simply COINS_CHANGE + 1. New members should go at the end so that stored or
    /// compared values keep their meaning.
    /// </summary>
    public enum SfxId
    {
        NONE,
        MENUOPTION_CLICK,
        BACK_PRESS,
        MENUITEM_BLOCK,
        WORLDMAP_ZONECHANGE,
        OPTION_ON,
        OPTION_OFF,
        DATA_CHANGE,
        CARD_CHANGE,
        LEVEL_UP,
        STAGE_CLEAR,
        SOLD,
        MENU_SCROLL,
        MONSTER_EVOLVE,
        MONSTER_UPGRADE,
        MONSTER_UPGRADE_SUCCESS,
        MONSTER_UPGRADE_BIG_SUCCESS, 
        MONSTER_UPGRADE_HUGE_SUCCESS,
        MONSTER_LEVEL_UP,
        MONSTER_SKILL_LEVEL_UP,
        LUCKYDRAW_MONSTER_NORMAL,
        LUCKYDRAW_MONSTER_RARE,
        LUCKYDRAW_MONSTER_SUPER_RARE,
        LUCKYDRAW_WHEEL,
        LUCKYDRAW_BLINK,
        COINS_CHANGE,

        NEW_CARD,
        BASE_ANIMATION_END,

        MONSTER_EVOLVE_01,
        MONSTER_EVOLVE_02,
        MONSTER_EVOLVE_03,
        MONSTER_EVOLVE_04,
        MONSTER_EVOLVE_05,
        MONSTER_DATA_UP,
        CUTSCENE_FX01,

        LUCKYDRAW_DRAW,
        LUCKYDRAW_FLASH,
        LUCKYDRAW_CLOSE,

        BREAK_RECORD
    }
}

namespace OBDEZA
{
    /// <summary>
    /// All three fields sit at offset 0, so they share the same 4 bytes. Writing one field and
    /// reading another reinterprets the bits without converting the value. For example, fv = 1.0f
    /// reads back as uv = 0x3F800000, and iv = -1 reads back as uv = 4294967295.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct MByte4
    {
        [FieldOffset(0)]
        public uint uv;
        [FieldOffset(0)]
        public int iv;
        [FieldOffset(0)]
        public float fv;
    }

    /// <summary>
    /// @brief Enumeration for all the notification indices ever needed.
    /// Need to be extremely specific as well.
    /// Do NOT use generic strings.
    /// </summary>
    public enum MNotificationIndex
    {
        /// <summary>
        /// Values are explicit and run from 0 to 15 with no gaps.
        /// </summary>
        GamePlay_EnterGame = 0,
        GamePlay_ExitGame = 1,

        TOS_RankingList_Updated = 2,
        TOS_RankingList_UpdateFailed = 3,

        TOS_InboxList_Updated = 4,
        TOS_InboxList_UpdateFailed = 5,

        TOS_FriendList_Updated = 6,
        TOS_FriendList_UpdateFailed = 7,
        TOS_FriendList_Modified = 8,

        GameFlow_API_UserLoginCompleted = 9, // Completed UserLogin, means downloaded the whole static
        GameFlow_Enter_WorldMap = 10,
        GameFlow_Exit_WorldMap = 11,

        GameSetting_Updated = 12,
        ViewFlow_View_OnEnter = 13,

        SN_IconDownloadCompleted = 14, // Social Notification
        Common_ImageDownloadCompleted = 15,

        /// <summary>
        /// COUNT has no explicit value, so it becomes 16, one past the last entry. That makes it
        /// usable as an array length or loop bound. A new entry keeps COUNT equal to the number of
        /// entries only if it continues the sequence at 16 and goes just before COUNT.
        /// </summary>
        COUNT
    }
}

/// <summary>
/// @brief Enumeration for all the View Scene Index, referenced by their classes
/// </summary>
public enum ViewIndex
{
    /// <summary>
    /// Each feature uses its own numeric range, for example 10001 onward for world map views and
    /// 30001 onward for preferences. Because every value is explicit, declaration order does not
    /// matter: DRAWCARD_FRIEND_DRAW = 160001 sits above the 100001 inventory range without
    /// affecting it.
    /// </summary>
    LANDING_START = 5001,
    WORLDMAP_WORLD_MAP = 10001,
    WORLDMAP_STAGE = 10002,
    WORLDMAP_FLOOR = 10003,
    WORLDMAP_HELPER_SELECTION = 10004,
    WORLDMAP_PLAY_CONFIRM = 10005,
    WORLDMAP_GAME_PLAY = 10006,
    WORLDMAP_GAME_PLAY_RESULT = 10007,
    WORLDMAP_STORYLIST = 10008,
    WORLDMAP_GAME_PLAY_COMBO_RESULT = 10009,
    PREFERENCES_MAINMENU = 30001,
    PREFERENCES_SETTING = 30002,
    PREFERENCES_GALLERY = 30003,
    PREFERENCES_CHANGE_NAME = 30004,
    PREFERENCES_GAME_MANUAL = 30005,
    PREFERENCES_CREDITS = 30006,
    PREFERENCES_PRIVACY_POLICY = 30007,
    PREFERENCES_GAME_MANUAL_CONTENT = 30008,
    PREFERENCES_GAME_MANUAL_SUB = 30009,
    PREFERENCES_GAMECENTER = 30010,
    PREFERENCES_SOCIAL_BINDING = 30011,
    PREFERENCES_CONTACT = 30012,
    PREFERENCES_CONTACT_CONTENT = 30013,
    PREFERENCES_EMAIL_BINDING = 30014,           // Email Binding View
    PREFERENCES_GENERIC_MENU = 30015,
    SHOP_MENU = 50000,
    SHOP_EXTEND_MENU = 50009,
    SHOP_GACHA_MENU = 50010,
    SHOP_DIAMOND_MENU = 50011,
    SHOP_DRAWCARDS_RESULT = 50012,
    SHOP_VIP = 50013,
    DRAWCARD_FRIEND_DRAW = 160001,
    INVENTORY_TAB_LIST = 100001,
    INVENTORY_UPGRADE = 100003,
    INVENTORY_UPGRADE_SELECTION_SINGLE_VIEW = 100004,
    INVENTORY_UPGRADE_SELECTION_MULTI_VIEW = 100005,
    INVENTORY_EVOLVE = 100006,
    INVENTORY_HELPERSELECTION = 100007,
    INVENTORY_UPGRADE_ANIM = 100009,
    INVENTORY_EVOLVE_ANIM = 100010,
    INVENTORY_UPGRADE_RESULT = 100011,
    INVENTORY_SELL = 100012,
    REGISTER_TYPESELECTION = 110001,
    REGISTER_PARTNERSELECTION = 110002,
    REGISTER_NAMEINPUT = 110003,
    REGISTER_PARTNERCONFIRM = 110004,
    REGISTER_EMAIL = 110005,                    // Email Binding View
    TEAM_TAB_TEAM = 120001,
    TEAM_SELECTION_SINGLE = 120002,
    TEAM_SELECTION_MULTI = 120004,
    TEAM_SELECTION_LEADER = 120005,
    SOCIAL_ID = 130001,
    SOCIAL_FRIENDLIST = 130002,
    SOCIAL_FRIENDCONFIRM = 130004,
    SOCIAL_MENU = 130005,
    SOCIAL_CHAT = 130006,
    SOCIAL_REWARD = 130008,
    SOCIAL_IM_FRIENDLIST = 130009,
    SOCIAL_FRIENDLIST_MULTI_DELETE = 130010,
    EMPTY_VIEW = 140001,
    ANNOUNCEMENT_VIEW = 140002,
    MESSAGE_VIEW = 140003,
    OVERLAY_CARD_INFO = 150001,
    OVERLAY_CARD_OPTIONS = 150002,
    OVERLAY_GAMEPLAY_MAINMENU = 150010,
    OVERLAY_GAMEPLAY_REWARDS = 150011,
    OVERLAY_GAMEPLAY_SETTING = 150013,
    OVERLAY_GAMEPLAY_DIAMOND_MENU = 150014,
    OVERLAY_GAMEPLAY_TEAM_INFO = 150015,
    GENERAL_BOXFULL = 170001,
    GENERAL_DOWNLOADCONTENT = 170002,
    LEADER_BOARD = 180002,                      // Rank ID View
    LEADER_BOARD_INBOX = 180003,                // Rank Mail View in here
    TEXT_VIEWER = 190001,
    QUEST_MENU = 200001,
    SOCIAL_MENU_TC = 210001,
    SOCIAL_MENU_TC_FRIEND = 210002,
    SOCIAL_MENU_MAIL = 220001,                    // Mail Box is here
    SOCIAL_MENU_MAIL_EVENT = 220003,              // Mail Event Opened
    SOCIAL_MENU_MAIL_SYSTEM = 220004,              // Mail System Opened

    /// <summary>
    /// Declared last but valued 0, so None is default(ViewIndex) and the value an unassigned field
    /// or a zeroed cast yields.
    /// </summary>
    None = 0
}
