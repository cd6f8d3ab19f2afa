/*
 * Connects the game to an Android native plugin for platform login, payment, sharing, image
 * download and a repeating wallet heartbeat, and turns the plugin's string replies back into game
 * calls. Outgoing requests all go through one static AndroidJavaClass. Most replies arrive as
 * '|'-separated, URL-escaped strings that are split, unescaped and passed on through static events
 * or through the stashed successAction, cancelAction, failAction and outsideNum fields. A guarded
 * action works in three steps: the caller fills that stash, then calls TC_Login with a STATE_
 * value, and the state comes back as the tenth field of the login reply, where HandleGetLoginData
 * picks the game call for it. Almost every field is static, so one caller's stash and tokens are
 * visible to every later callback.
 */
using UnityEngine;
using System;
using System.IO;
using System.Security;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Native;
using OBDEZA;


/// <summary>
/// Derives from MonoBehaviour so the singleton can run coroutines and InvokeRepeating. Almost all
/// fields are static, so they are shared no matter which instance handles a callback.
/// </summary>
public class TencentManager : MonoBehaviour {
    /// <summary>
    /// One counter is shared by the STATE_LOGIN failure path and repeatRefreshToken. Each resets it
    /// to 1 at its own limit, so calls through one path shift the count the other sees.
    /// </summary>
    private static int retryCount = 1;
    public static event Action<TencentPurchase> TC_PurchaseSuccessEvent; //p31 IAP Event Listener
    /// <summary>
    /// PurchaseResultCallBack maps a result of "2" to 2 and any other result that is not "0",
    /// including an empty one, to 3.
    /// </summary>
    public static event Action<int> TC_PurchaseFailEvent; // 2: purchase already opened; 3: fail
    public static event Action TC_PurchaseCancelEvent;
    /// <summary>
    /// Raised after a successful STATE_LOGIN reply with the login type taken from the stored
    /// registration key and a dictionary holding uid, token and payToken entries.
    /// </summary>
    public static event Action<TC_LoginType, Dictionary<string, string>> TC_LoginSuccessEvent;
    /// <summary>
    /// Receives the raw eflag text and the already incremented retry count; HandleGetLoginData
    /// shows how the count wraps.
    /// </summary>
    public static event Action<string, int> TC_LoginFailEvent;
    public static event Action TC_ShareFailEvent;
    //*************************** Singleton Initialization ************************************//
    private static TencentManager _instance = null;

    /// <summary>
    /// Creates the hidden, non-editable carrier GameObject the first time it is asked for, and
    /// returns the same instance on every later call.
    /// </summary>
    public static TencentManager GetInstance()
    {
        if (_instance != null)
        {
            return _instance;
        }


        _instance = new GameObject("TencentManager")
        {
            hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector | HideFlags.NotEditable
        }.AddComponent<TencentManager>();

        // Loads the prefab asset only on that first creation and stores the asset itself, not an
        // instance. OnApplicationPause deactivates this same reference after a share.
        qZoneShareObject = Resources.Load("Prefabs/QZoneShare_Prefab") as GameObject;

        return _instance;

    }

    //*************************** Android Native Support ****************************//

    //This is a static variable so we call  java static function
    private static AndroidJavaClass _tencentPluginsClass = new AndroidJavaClass("com.tencent.tmgp.zentatix.tos.GameActivity");


    //*************************** Login Varaible ******************************//
    public static TC_LoginType loginType = TC_LoginType.NONE;

    //*************************** Purchase Varaible ******************************//
    public static PurchaseOption option;
    /// <summary>
    /// Action to run once a guarded request finishes. HandleGetLoginData, OnApplicationPause and
    /// ShareToTencentCallBack read it, and ResetExternalAction clears it only in the
    /// STATE_CREATE_ORDER path.
    /// </summary>
    public static Action successAction;
    /// <summary>
    /// Called directly by several failure branches of HandleGetLoginData, so it has to be set
    /// before logging in with those states.
    /// </summary>
    public static Action cancelAction;
    /// <summary>
    /// Receives the parsed eflag code when a STATE_CLAIM_REWARD login fails, and goes to
    /// Game.Purchase for STATE_CREATE_ORDER.
    /// </summary>
    public static Action<int> failAction;

    /// <summary>
    /// Passed through to Game.ClaimReward for STATE_CLAIM_REWARD. ResetExternalAction leaves it
    /// untouched.
    /// </summary>
    public static Action<int, bool, int> calimRewardAction;

    /// <summary>
    /// View restored when STATE_EXTEND_BOX fails, and after a friend removal that leaves at least
    /// one friend.
    /// </summary>
    public static ViewIndex viewIdentifier;

    /// <summary>
    /// Its meaning depends on the state. For STATE_RECOVER_STAMINA it is a recovery type, and for
    /// STATE_SOCIAL_FRIENDLIST_REMOVE it is the single removal entry. The draw, box, reward and
    /// TellTA calls take it as a plain argument.
    /// </summary>
    public static int outsideNum;
    /// <summary>
    /// Read only by the STATE_MATERIAL_DRAW branch.
    /// </summary>
    public static string outsideString;
    //QQ
    // For Pre
    public static readonly string STATE_LOGIN_LOCAL_INFO = "TC_STATE_LOGIN_WITH_LOCAL_INFO";
    /// <summary>
    /// Each STATE_ value goes to native code as text and comes back the same way.
    /// HandleGetLoginData and PurchaseLoginCallBack match these values by string equality, so every
    /// value must stay distinct.
    /// </summary>
    public static readonly string STATE_LOGIN = "TC_STATE_LOGIN";
    public static readonly string STATE_SHARE = "TC_STATE_SHARE";
    public static readonly string STATE_PURCHASE = "TC_STATE_PURCHASE";
    // For EFG
    public static readonly string STATE_CREATE_ORDER = "TC_STATE_CREATE_ORDER";
    public static readonly string STATE_TESTING = "TC_STATE_TESTING";
    public static readonly string STATE_INVITE_FD = "TC_STATE_INVITE_FD";
    public static readonly string STATE_SHARE_IMAGE = "TC_STATE_SHARE_IAMGE";
    public static readonly string STATE_ENTER_CURRENT_FLOOR = "TC_STATE_ENTER_CURRENT_FLOOR";
    public static readonly string STATE_RETRY_CURRENT_FLOOR = "TC_STATE_RETRY_CURRENT_FLOOR";
    public static readonly string STATE_CLEAR_CURRENT_FLOOR = "TC_STATE_CLEAR_CURRENT_FLOOR";
    public static readonly string STATE_RECOVER_STAMINA = "TC_STATE_RECOVER_STAMINA";
    public static readonly string STATE_LUCKY_DRAW = "TC_STATE_LUCKY_DRAW";
    public static readonly string STATE_MATERIAL_DRAW = "TC_STATE_MATERIAL_DRAW";
    public static readonly string STATE_FRIEND_LUCKY_DRAW = "TC_STATE_FRIEND_LUCKY_DRAW";
    public static readonly string STATE_EXTEND_BOX = "TC_STATE_EXTEND_BOX";
    public static readonly string STATE_EXTEND_FRIEND = "TC_STATE_EXTEND_FRIEND";
    public static readonly string STATE_CLAIM_REWARD = "TC_STATE_CLAIM_REWARD";
    public static readonly string STATE_GAMEPLAY_RESULT_TELLTA = "TC_STATE_GAMEPLAY_RESULT_TELLTA";
    public static readonly string STATE_SOCIAL_FRIENDLIST_REMOVE = "TC_STATE_SOCIAL_FRIENDLIST_REMOVE";
    public static readonly string STATE_SOCIAL_FRIENDLIST_SETUP = "TC_STATE_SOCIAL_FRIENDLIST_SETUP";
    public static readonly string STATE_SOCIAL_FRIENDREQUEST = "TC_STATE_SOCIAL_FRIENDREQUEST";
    public static readonly string STATE_MONSTER_UPGRADE = "TC_STATE_MONSTER_UPGRADE";
    public static readonly string STATE_INVENTORY_SELL = "TC_STATE_INVENTORY_SELL";
    public static readonly string STATE_SELL_CARDS = "TC_STATE_SELL_CARDS";
    public static readonly string STATE_MONSTER_EVOLVE = "TC_STAE_MONSTER_EVOLVE";
    public static readonly string STATE_USER_SYNC = "TC_STATE_USER_SYNC";
    public static readonly string STATE_GAMEPLAY_DEFEAT = "TC_STATE_GAMEPLAY_DEFEAT";
    public static readonly string STATE_RELOGIN = "TC_STATE_RELOGIN";

    /// <summary>
    /// Filled from a successful STATE_LOGIN reply in HandleGetLoginData. PurchaseLoginCallBack also
    /// sets the first two.
    /// </summary>
    public static string TC_OpenID = string.Empty;
    public static string TC_AccessToken = string.Empty;
    public static string TC_PayToken = string.Empty;
    /// <summary>
    /// Holds the last state TC_Login handed to native code, or STATE_RELOGIN after TC_RefreshToken.
    /// </summary>
    public static string TC_CurrentState = string.Empty;

    /// <summary>
    /// While true, TC_Login forwards the caller's state; otherwise it sends STATE_LOGIN_LOCAL_INFO.
    /// TC_Logout sets it back to true.
    /// </summary>
    public static bool isFirstLogin = true;
    /// <summary>
    /// Holds the PNG bytes of the last screenshot from TakeScreenShot. The share lambda reads them,
    /// and ShareToTencentCallBack zero-fills them.
    /// </summary>
    public static byte[] getImgByte;
    /// <summary>
    /// Set by the first successful STATE_LOGIN reply, which also starts the repeating heartbeat.
    /// StopHeartBeat leaves it true, so a later login does not restart the timer.
    /// </summary>
    public bool StartHeartBeat;
    /// <summary>
    /// The # is replaced by the page number, so page 2 resolves to "PrivacyPolicy-2".
    /// </summary>
    public string filePath = "PrivacyPolicy-#";
    /// <summary>
    /// Caches privacy pages by their resolved path, filled by the coroutine overload of
    /// GetPrivacyPolicy.
    /// </summary>
    public Dictionary<string, string> privacyDict = new Dictionary<string, string>();

    public enum TC_LoginType
    {
        NONE = 0, // Should not trigger, to prevent out of bound exception from converting from Str to Enum possibly
        QQ = 1,
        WeChat = 2,
        QQHALL = 3,
        GUEST = 4,
    };

    public enum ShareType
    {
        /// <summary>
        /// Values are cast to int for native code. Only the two non-negative values mark a share as
        /// pending for OnApplicationPause.
        /// </summary>
        TC_SHARE_TYPE_NONE = -1,
        TC_NORMAL_SHARE = 0,
        TC_FRIEND_ZONE_SHARE = 1
    }

    public enum API_ShareType
    {
        TC_API_SHARE_INVITE = 0,
        TC_API_SHARE_SHARE = 1,
        TC_API_SHARE_QZONE = 2,
        TC_API_SHARE_WXTIMELINE = 3
    }

    public class API_ShareSubType
    {
        public static string TC_API_SHARE_SUB_TYPE_NONE = "na";
        public static string TC_API_SHARE_SUB_TYPE_TEN_DRAW = "drawten";
        public static string TC_API_SHARE_SUB_TYPE_FIRST_CLEAR = "firstcomplete";
        public static string TC_API_SHARE_SUB_TYPE_FINISH_DUNGEON = "unlimitedcomplete";
        public static string TC_API_SHARE_SUB_TYPE_GET_NEW_ITEM = "newcardfrombattle";
    };

    /// <summary>
    /// Computed once when the type is initialised. The trailing slash lets file names be appended
    /// directly, and DownloadImageCallback routes results by checking whether a path contains this
    /// text.
    /// </summary>
    public static readonly string CommonImageCachePath = Application.temporaryCachePath + "/CommonPic/";


    /// <summary>
    /// Set when a share starts and put back to NONE when the app resumes, so each share reports
    /// completion at most once.
    /// </summary>
    private static ShareType tcShareType = ShareType.TC_SHARE_TYPE_NONE;

    public static GameObject qZoneShareObject = null;

    public static bool blockButton = false;


    //*************************** Native Function Integration (Called by Android) ************************************//
    public void OnApplicationPause(bool pause)
    {
        // Unity passes false on resume. A pending share is treated as finished when the app
        // regains focus. While the social menu is the current view, the method returns before
        // doing anything.
        if (pause || ViewController.currentViewIndex == ViewIndex.SOCIAL_MENU)
        {
            return;
        }

        // The native share image is cleared on every qualifying resume, whether or not a share was
        // pending.
        _tencentPluginsClass.CallStatic("Unity_ClearShareImage");

        if (tcShareType == ShareType.TC_NORMAL_SHARE || tcShareType == ShareType.TC_FRIEND_ZONE_SHARE)
        {
            // Reset before the overlay is hidden and successAction runs, so the next resume does
            // not treat the same share as pending.
            tcShareType = ShareType.TC_SHARE_TYPE_NONE;
            if (qZoneShareObject != null)
            {
                qZoneShareObject.SetActive(false);
            }

            if (successAction != null)
            {
                successAction();
            }
        }
    }

    //This API Returns the channel ID of the cached login data.
    public string TC_GetChannelID()
    {
        // Each call asks the native cache again; no cached login gives an empty channel id.
        TencentLoginData currentData = TC_GetLoginData();
        if (currentData != null)
        {
            return currentData.channelId;
        }
        else
        {
            return string.Empty;
        }
    }

    // Start the Heart Beat Call
    public void CallStartHeartBeat()
    {
        // The first tick comes after one second and later ticks every
        // Core.Config.heartBeatInterval seconds. Heartbeat is found by its name string, so
        // renaming the private method breaks the timer.
        InvokeRepeating("Heartbeat", 1, Core.Config.heartBeatInterval);
    }


    //***************************For the Callback from Android IAP Process *************************************//
    private static string decodeData(string getData)
    {

        return WWW.UnEscapeURL(getData);
    }


    /// <summary>
    /// Login will trigger this function.
    /// 0 OpenId
    /// 1 AccessToken
    /// 2 pf
    /// 3 pfKey
    /// 4 payToken
    /// 5 SessionType
    /// 6 SessionID
    /// 7 channelID
    /// </summary>
    /// <param name="getData"></param>
    private static string[] decodeTCLoginData(string getData)
    {
        // Splitting happens before unescaping, so an escaped '|' inside a value stays in that
        // field. An empty input yields one empty field, not zero.
        string[] split = getData.Split('|');
        List<string> stringList = new List<string>();

        foreach (string currentData in split)
        {
            stringList.Add(decodeData(currentData));
        }

        return stringList.ToArray();
    }

    // Get the Login Data without send the login request, We used the cache one
    public TencentLoginData TC_GetLoginData()
    {
        // Reads the plugin's cached login without starting a new one. A null or empty reply means
        // there is no cached data.
        string getLoginData = _tencentPluginsClass.CallStatic<string>("Unity_GetLoginData");

        if (getLoginData != null && getLoginData != string.Empty)
        {
            TencentLoginData currentLoginData = new TencentLoginData();
            string[] loginDataString = decodeTCLoginData(getLoginData);
            // Expects at least eight fields in the order given above. A shorter reply throws
            // IndexOutOfRangeException. Field 1 is stored as openKey.
            int decodeCount = 0;

            currentLoginData.openId = loginDataString[decodeCount++];
            currentLoginData.openKey = loginDataString[decodeCount++];

            currentLoginData.pf = loginDataString[decodeCount++];
            currentLoginData.pfKey = loginDataString[decodeCount++];

            currentLoginData.payToken = loginDataString[decodeCount++];

            currentLoginData.sessionType = loginDataString[decodeCount++];
            currentLoginData.sessionId = loginDataString[decodeCount++];

            currentLoginData.channelId = loginDataString[decodeCount++];

            return currentLoginData;

        }
        else
        {
            return null;
        }

    }

    // Used for Login
    public void TC_Login(TC_LoginType type, string state)
    {

        // We already have one login
        TC_CurrentState = isFirstLogin ? state : STATE_LOGIN_LOCAL_INFO;

        Debug.Log(" ***** *****   *** TC_CurrentState: " + TC_CurrentState);
        Watchdog.Log(" ***** ***** *** TC_CurrentState: " + TC_CurrentState);
        // QQHALL and NONE have no case, so nothing reaches native code even though TC_CurrentState
        // has already changed.
        switch (type)
        {
            case TC_LoginType.QQ:
                _tencentPluginsClass.CallStatic("Unity_LoginQQ", new object[] { TC_CurrentState });
                break;
            case TC_LoginType.WeChat:
                _tencentPluginsClass.CallStatic("Unity_LoginWeChat", new object[] { TC_CurrentState });
                break;
            case TC_LoginType.GUEST:
                _tencentPluginsClass.CallStatic("Unity_LoginGuest", new object[] { TC_CurrentState });
                break;
        }

    }

    // Used for Logout
    public void TC_Logout()
    {
        _tencentPluginsClass.CallStatic("Unity_Logout");
        // The next TC_Login then sends the caller's own state again instead of
        // STATE_LOGIN_LOCAL_INFO.
        isFirstLogin = true;
    }

    /// <summary>
    /// Unity TC SHare  Function
    /// </summary>
    /// <param name="getTitle"> this param is in UTF8 format</param>
    /// <param name="getDesc"> this param is in UTF8 format</param>
    /// <param name="url"></param>
    /// set URL empty if there is no need to share a the link/ web address
    /// imgPath
    /// imgLentghAndroid
    /// loginType QQ or Wechat
    public void TC_ShareToTencent(string getTitle, string getDesc, string url, string imgPath, int imgLength, string loginType, ShareType getType, string state)
    {
        // Remembered so OnApplicationPause can report completion when the app comes back to the
        // foreground.
        tcShareType = getType;
        Debug.Log("UNITY TencentManager::TC_ShareToTencent Called");

        // Arguments are positional and must follow the native method's parameter order. The share
        // type goes as its int value.
        _tencentPluginsClass.CallStatic("Unity_ShareToTencent", new object[]{
            getTitle,
			getDesc,
		    url
        ,imgPath
        ,imgLength
        ,(int)tcShareType
        ,loginType, state});
    }


    // This function is used for sharing image 
    // We had to get the picture from drive and convert it into byte[] and send it to Android side 
    public void TC_ShareImageToTencent(string getTitle, string getDesc, string url, int imgLength, string loginType, ShareType getType, string state, GameObject QZoneObject = null)
    {
        tcShareType = getType;

        // The overlay is activated and set up before the screenshot is taken, so it shows up in
        // the captured image.
        if (QZoneObject != null)
        {
            QZoneObject.SetActive(true);
            QZoneObject.GetComponent<QZoneShare>().SetUp();
        }

        // getImgByte is read when the lambda runs, after TakeScreenShot has filled it, not when
        // the lambda is created. The timestamp is also taken at that moment.
        System.Action TencentShareMethod = () => {

			Watchdog.LogWarning("TC_ShareImageToTencent Called!!!!");

            _tencentPluginsClass.CallStatic("Unity_ShareImageToTencent", new object[]{
            getTitle,
			getDesc,
		    url,
		    getImgByte,
            imgLength //android no need
            ,(int)getType
            ,loginType,state ,Common.getTimeStamp().ToString()});

        };

        // The coroutine runs on _instance, the object GetInstance stores, not necessarily on this
        // component.
        _instance.TakeScreenShotToByteArray(TencentShareMethod);
    }


    public TencentLoginData TC_GetPayToken(string state)
    {
        // Uses the same eight-field parsing as TC_GetLoginData. The state argument is not sent to
        // native code.
        string getLoginData = _tencentPluginsClass.CallStatic<string>("Unity_GetPayToken");

        if (getLoginData != null && getLoginData != string.Empty)
        {
            TencentLoginData currentLoginData = new TencentLoginData();
            string[] loginDataString = decodeTCLoginData(getLoginData);
            int decodeCount = 0;

            currentLoginData.openId = loginDataString[decodeCount++];
            currentLoginData.openKey = loginDataString[decodeCount++];

            currentLoginData.pf = loginDataString[decodeCount++];
            currentLoginData.pfKey = loginDataString[decodeCount++];

            currentLoginData.payToken = loginDataString[decodeCount++];

            currentLoginData.sessionType = loginDataString[decodeCount++];
            currentLoginData.sessionId = loginDataString[decodeCount++];

            currentLoginData.channelId = loginDataString[decodeCount++];


            return currentLoginData;

        }
        else
        {
			Watchdog.Log("TENCENT 2 manager current return login data is null");
            return null;
        }

    }

    public TencentLoginData TC_GetAccessToken(string state)
    {
        Watchdog.Log("UNITY TencentManager::TC_GetAccessToken Called");
        // Same parsing and the same null result for an empty reply as TC_GetPayToken.
        string getLoginData = _tencentPluginsClass.CallStatic<string>("Unity_GetAccessToken");

        if (getLoginData != null && getLoginData != string.Empty)
        {
            TencentLoginData currentLoginData = new TencentLoginData();
            string[] loginDataString = decodeTCLoginData(getLoginData);
            int decodeCount = 0;

            currentLoginData.openId = loginDataString[decodeCount++];
            currentLoginData.openKey = loginDataString[decodeCount++];

            currentLoginData.pf = loginDataString[decodeCount++];
            currentLoginData.pfKey = loginDataString[decodeCount++];

            currentLoginData.payToken = loginDataString[decodeCount++];

            currentLoginData.sessionType = loginDataString[decodeCount++];
            currentLoginData.sessionId = loginDataString[decodeCount++];

            currentLoginData.channelId = loginDataString[decodeCount++];
            return currentLoginData;

        }
        else
        {
            return null;
        }

    }

    // We received invalid Token --> Refresh Currnet Token
    public void TC_RefreshToken(string LoginType, string state)
    {
        // TC_CurrentState becomes STATE_RELOGIN locally, while native code receives the caller's
        // state.
        TC_CurrentState = STATE_RELOGIN;
        _tencentPluginsClass.CallStatic("Unity_RefreshToken", new object[]{
            LoginType, state});
    }
    //Call this function when the player attempts to purchase an item.
    /// varInt  amount
    /// varInt  userLevel
    /// varString loginType // QQ OR wechat
    /// varString state // key string for data integration

    public static void TC_Purchase(int amount, int userLevel, string getLoginType, string state)
    {
        // The amount, level, login key and state go as the native method's positional arguments in
        // this order.
        _tencentPluginsClass.CallStatic("Unity_Purchase", new object[]{
            amount,
        userLevel,
        getLoginType,
        state });

    }

    public static void TC_Purchase(string productID, int userLevel, string state)
    {

    }

    // TC_LOGIN_QQ OR TC_LOGIN_WECHAT    
    // return 0 Is Already Install
    // return 1 Not Install
    // return -1 If an Error Error Occur
    public static int isTCApplicationInstall(string getloginType)
    {
        // Keys are matched case-sensitively. "guest" and any unknown key report 0, meaning
        // installed, and a null key throws.
        if (getloginType.Equals("qq"))
        {
            return IsQQReady();
        }
        else if (getloginType.Equals("wechat"))
        {
            return IsWechatReady();
        }// No need to check if QQhall is Ready 
        else if (getloginType.Equals("guest"))
        {

            return 0;
        }

        return 0;

    }

    //For Openning UI
    public static int IsWechatReady()
    {
        // Returns the native status code unchanged, using the 0, 1 and -1 meanings listed above
        // isTCApplicationInstall.
        return _tencentPluginsClass.CallStatic<int>("Unity_IsWeChatReady");
    }
    private static bool _IsQQWebView = false;

	public static int IsQQReady()
	{
		int isQQReady = -1;
		// A native result of 3 is reported as ready (0) and turns on the web view flag. Every
		// other value passes through unchanged.
		isQQReady = _tencentPluginsClass.CallStatic<int>("Unity_IsQQReady");

		if (isQQReady == 3) {
			isQQReady = 0;
			// Nothing in this class clears the flag once it is set, so IsQQWebView stays true for
			// the rest of the run.
			_IsQQWebView = true;
		}


		return isQQReady;
	}

	public static bool IsQQWebView 
    {
        get
        {  return _IsQQWebView;}
    }

	public static void SetUpXG()
	{
	}

    //Safe Function that only used when login to set the tag 
    public static void TC_SetUserInfo(string platform)
    {
        // Passes the platform key straight to native code.
        _tencentPluginsClass.CallStatic("Unity_SafeSetUserInfo", new object[] { platform });
    }
    public static string TC_GetAppID()
    {
        // The native reply is URL-unescaped like every other string result from the plugin.
        string getData = _tencentPluginsClass.CallStatic<string>("Unity_GetAppId");

        return decodeData(getData);
    }

    public static string TC_GetAppKey()
    {
        string getData = _tencentPluginsClass.CallStatic<string>("Unity_GetAppKey");

        return decodeData(getData);
    }

    public void TC_SetPaymentEnvironment(bool isPaymentTesting)
    {
        _tencentPluginsClass.CallStatic("Unity_SetPaymentEnvironment", new object[] { isPaymentTesting });
    }

    // The user login into the page header
    public void TC_OpenMSDKWebView(string url)
    {
        _tencentPluginsClass.CallStatic("Unity_OpenMSDKWebView", new object[] { url });
	}

	public void TC_OpenMSDKAnnounance()
	{
		_tencentPluginsClass.CallStatic("Unity_OpenMSDKAnnounanceView");
	}

	public void TC_CloseMSDKAnnounance()
	{
		_tencentPluginsClass.CallStatic("Unity_CloseMSDKAnnounanceView");
	}

    #region AnotherFunctionCalledbyandroid

    public static void TC_ResetIAPEvent()
    {
        // Assigning null drops every subscriber at once, which only the declaring class can do.
        TC_PurchaseSuccessEvent = null;
        TC_PurchaseFailEvent = null;
        TC_PurchaseCancelEvent = null;
    }

    public static void TC_ResetSocilaEvent()
    {
        TC_ShareFailEvent = null;
    }


    public static void TC_ResetLoginEvent()
    {
        TC_LoginSuccessEvent = null;
        TC_LoginFailEvent = null;
    }
    //Function called by android//
    public void ShareToTencentCallBack(string shareNotify)
    {
        if (getImgByte != null)
        {
            // Overwrites the screenshot bytes with zeros but keeps the array allocated.
            System.Array.Clear(getImgByte, 0, getImgByte.Length);
        }

        // A reply without a '|' is treated as result "0", so only a reply of two or more parts can
        // trigger successAction.
        string[] splitNotify = shareNotify.Split('|');

        //0 str share result
        //1 error message

        string message = splitNotify.Length > 1 ? splitNotify[1] : string.Empty;
        string resultCode = splitNotify.Length > 1 ? splitNotify[0] : "0";

        // Any first field other than "0" runs successAction; for example, "1|msg" does, while
        // "0|msg" or "done" do nothing here.
        if (resultCode != "0")
        {
            if (successAction != null)
            {
               successAction();
            }
        }
    }


    //The getData call from Android will be in a string separate by '|'
    public void PurchaseResultCallBack(string paymentInfo)
    {
        // The purchase object gets the raw reply; the decoded copy is used only to read the result
        // code.
        TencentPurchase currentPurchase = new TencentPurchase(paymentInfo);

        string[] paymentInfoString = decodeTCLoginData(paymentInfo);
        // An empty reply still decodes to one empty field, which falls through to failure code 3.
        string resultCode = paymentInfoString.Length > 0 ? paymentInfoString[0] : string.Empty;
        //If the result code is not equal success,

        if (resultCode == "0")
        {
            if (TC_PurchaseSuccessEvent != null)
            {
                TC_PurchaseSuccessEvent(currentPurchase);
            }
        }
        else if (resultCode == "2")
        {
            if (TC_PurchaseFailEvent != null)
            {
                TC_PurchaseFailEvent(2);
            }
        }
        else
        {
            if (TC_PurchaseFailEvent != null)
            {
                TC_PurchaseFailEvent(3);
            }
        }
    }




    public static TC_LoginType PlatformKeyToLoginType(string platformkey)
    {
        // Keys are exact lowercase strings. QQHALL is never returned, and anything unmatched maps
        // to NONE.
        if (platformkey == "qq")
            return TC_LoginType.QQ;
        else if (platformkey == "wechat")
            return TC_LoginType.WeChat;
        else if (platformkey == "guest")
            return TC_LoginType.GUEST;
        else
            return TC_LoginType.NONE;
    }

    /// <summary>
    /// Dispatches login replies. The state tells which guarded action started the login. Each
    /// branch runs that action with the stashed callbacks and the fresh login data, or takes its
    /// failure path when eflag is not "0".
    /// </summary>
    public void HandleGetLoginData(string state, string openID, string openKey,
        string pf, string pfkey, string payToken, string sessionType,
        string sessionID, string channelID, string eflag)
    {
        TencentLoginData loginData = new TencentLoginData();
        Debug.Log("Current status is " + state);
        loginData.openId = openID;
        loginData.openKey = openKey;
        loginData.pf = pf;
        loginData.pfKey = pfkey;
        loginData.payToken = payToken;
        loginData.sessionType = sessionType;
        loginData.sessionId = sessionID;
        loginData.channelId = channelID;

        int code = 0;
        // A non-numeric eflag leaves code at 0. code is used only by the STATE_CLAIM_REWARD
        // failure path.
        int.TryParse(eflag, out code);

        // Network completion is signalled before any branch runs, including the early re-login.
        Game.NetworkCompleted(null);

        // An empty openId outside STATE_LOGIN re-issues the login with the same state and
        // returns, so the state branches below run only on the next callback.
        if (loginData == null || (string.IsNullOrEmpty(loginData.openId) && state != STATE_LOGIN))
        {
            TC_Login(PlatformKeyToLoginType(Game.runtimeData.registrationType), state);
            return;
        }

        Dictionary<string, string> resultDict;

        //QQ BreakPoint CallBack
        if (state == STATE_LOGIN)
        {
            // A login counts as failed when the open id is missing or eflag is anything but "0".
            if (string.IsNullOrEmpty(openID) || !eflag.Equals("0"))
            {
                Watchdog.LogWarning("Alex Test Login Cancel 22222 HAHAH!!!!!");

                // The count is raised before it is passed. Starting from 1, four failures report
                // 2, 3, 4 and 5, and after 5 the count goes back to 1.
                if (TC_LoginFailEvent != null)
                        TC_LoginFailEvent(eflag, ++retryCount);

                if (retryCount >= 5)
				{
					retryCount = 1;
				}

				return;
            }

            TC_OpenID = openID;
            TC_AccessToken = openKey;
            TC_PayToken = payToken;

            // token carries openKey, and secret and name are always empty.
            resultDict = new Dictionary<string, string>(){
                {"uid", openID},
                {"token", openKey},
                {"payToken", payToken},
                {"secret", string.Empty},
                {"name", string.Empty}
            };

            // The wallet heartbeat runs from the first successful sign-in on.
            if (!StartHeartBeat)
            {
                StartHeartBeat = true;
                CallStartHeartBeat();
            }

            // The type comes from the stored registration key, not from anything in the reply.
            loginType = PlatformKeyToLoginType(Game.runtimeData.registrationType);
            if (TC_LoginSuccessEvent != null)
                TC_LoginSuccessEvent(loginType, resultDict);
            return;
        }
        else if (state == STATE_PURCHASE
        || state == STATE_SHARE
        || state == STATE_TESTING)
        {
            // These states need nothing beyond the network-completion call made above.
            return;
        }
        else if (state == STATE_CREATE_ORDER)
        {
            // The stashed callbacks go to Game.Purchase before ResetExternalAction clears the
            // stash. This is the only branch here that clears it.
            Game.Purchase(option,
                                  successAction,
                                  cancelAction,
                                  failAction);
            ResetExternalAction();

        }
        else if (state == STATE_RETRY_CURRENT_FLOOR)
        {

            if (eflag == "0")
            {
                Game.RetryCurrentFloor(successAction, cancelAction, true, loginData);
            }
            else
            {
                // These failure branches call cancelAction directly, so callers must set it before
                // logging in with these states.
                cancelAction();
            }


            return;
        }
        else if (state == STATE_ENTER_CURRENT_FLOOR)
        {

            if (eflag == "0")
            {
                Game.EnterCurrentFloor(successAction, loginData);
            }
            else
            {
                cancelAction();
            }


            return;
        }
        else if (state == STATE_CLEAR_CURRENT_FLOOR)
        {
            // From a reset count, repeatRefreshToken returns false on the first two calls, so
            // victory runs. The third call returns true, takes the fade-and-switch path and resets
            // the count to 1.
            if (!repeatRefreshToken())
            {
                Core.GamePlayVictory();
            }
            else
            {
				MenuLayer.OverlayFadeIn(() => {
					ViewController.SwitchView(() => {
						MenuLayer.SetCamera(true);
						MenuLayer.OverlayFadeOut(() => {
							ViewController.SwitchView(ViewIndex.WORLDMAP_GAME_PLAY_RESULT, () => {
								Game.ClearCurrentFloor(() => {
									ViewController.waiting = false;
								});
							});
						});
					});
				});
                //Force reset the page because sometimes we don't know why the callback don't trigger
                Game.NetworkCompleted( null );
                // The result view is also switched right away, apart from the nested fade chain
                // above.
                ViewController.SwitchView(ViewIndex.WORLDMAP_GAME_PLAY_RESULT, null, null);
            }

            return;

        }
        else if (state == STATE_RECOVER_STAMINA)
        {
            if (eflag == "0")
            {
                // Starts from the first recovery entry, then keeps the last one whose type equals
                // outsideNum. With types 0, 1, 2 and outsideNum 2 the third is chosen, and with no
                // match the first stays. An empty list throws in First().
                RecoverStaminaInfo info = Game.runtimeData.recoverStaminaInfos.First();

                Game.runtimeData.recoverStaminaInfos.ForEach((RecoverStaminaInfo _info) =>
                {
                    if ((int)_info.type == outsideNum)
                    {
                        info = _info;
                    }
                });

                Game.RecoverStamina(info, successAction, cancelAction, true, loginData);
            }
            else
            {
                cancelAction();
            }
            return;
        }
        else if (state == STATE_LUCKY_DRAW)
        {


            if (eflag == "0")
            {
                Game.LuckyDraw("diamond", outsideNum, successAction, cancelAction, true, loginData);
            }
            else
            {
                cancelAction();
            }

            return;
        }
        //Draw on QQ fr BreakPoint
        else if (state == STATE_FRIEND_LUCKY_DRAW)
        {

            if (eflag == "0")
            {
                Game.LuckyDraw("friendpoint", outsideNum, successAction, cancelAction, true, loginData);
            }
            else
            {

                cancelAction();
            }

            return;
        }
        else if (state == STATE_MATERIAL_DRAW)
        {


            if (eflag == "0")
            {
                Game.MaterialLuckyDraw("diamond", successAction, cancelAction, true, loginData, outsideString, outsideNum, 1);
            }
            else
            {
                cancelAction();
            }

            return;
        }
        else if (state == STATE_EXTEND_BOX)
        {

            if (eflag == "0")
            {
                Game.ExtendBox(successAction, cancelAction, outsideNum, true, loginData);
            }
            else
            {
                Debug.Log("State == STATE EXTEND BOX FAIL!!!!");
                // This failure path restores viewIdentifier instead of calling cancelAction.
                ViewController.SwitchView(viewIdentifier, null, null);
            }

            return;
        }
        else if (state == STATE_EXTEND_FRIEND)
        {

            if (eflag == "0")
            {
                Game.ExtendFriend(successAction, cancelAction, true, loginData);
            }
            else
            {
                cancelAction();
            }

        }
        else if (state == STATE_CLAIM_REWARD)
        {
            if (eflag == "0")
            {
                Game.ClaimReward(outsideNum, calimRewardAction, true, loginData);
            }
            else
            {
                // Failure passes the parsed eflag to failAction; a non-numeric eflag gives 0.
                failAction(code);
            }

        }
        // New BreakPoint #4
        else if (state == STATE_GAMEPLAY_RESULT_TELLTA)
        {
            if (eflag == "0")
            {
                Game.TencentTellTA(outsideNum, loginData.openKey);
            }
            else
            {
                // A failed TellTA, friend removal, list setup or friend request starts a new login
                // with the same state, so the next outcome comes back to this method.
                TC_Login(PlatformKeyToLoginType(Game.runtimeData.registrationType), STATE_GAMEPLAY_RESULT_TELLTA);
            }
        }
        else if (state == STATE_SOCIAL_FRIENDLIST_REMOVE)
        {
            if (eflag == "0")
            {
                // The friend list is reloaded after the removal. With no friends left the view
                // goes to SOCIAL_MENU_TC_FRIEND, otherwise back to viewIdentifier.
                List<int> removeList = new List<int>();
                removeList.Add(outsideNum);
                Game.RemoveFriend(removeList, () =>
                {
					Game.GetFriends( () => {
						if (Game.runtimeData.user.friends.Count <= 0)
						{
							ViewController.SwitchView(ViewIndex.SOCIAL_MENU_TC_FRIEND, null, null);
						}
						else
						{
							ViewController.SwitchView(viewIdentifier, null, null);
						}
					},loginData);
                });

            }
            else
            {
                TC_Login(PlatformKeyToLoginType(Game.runtimeData.registrationType), STATE_SOCIAL_FRIENDLIST_REMOVE);
            }
        }
        else if (state == STATE_SOCIAL_FRIENDLIST_SETUP)
        {
            if (eflag == "0")
            {
                successAction();
            }
            else
            {
                TC_Login(PlatformKeyToLoginType(Game.runtimeData.registrationType), STATE_SOCIAL_FRIENDLIST_SETUP);
            }
        }
        else if (state == STATE_SOCIAL_FRIENDREQUEST)
        {
            if (eflag == "0")
            {
                successAction();
            }
            else
            {
                TC_Login(PlatformKeyToLoginType(Game.runtimeData.registrationType), STATE_SOCIAL_FRIENDREQUEST);
            }
        }
        else if (state == STATE_MONSTER_UPGRADE)
        {
            // Runs whatever eflag says, passing the reply's open id. The upgrade animation view
            // opens inside the completion callback.
            Game.UpgradeMonster(() =>
            {
                if (Game.tutorialMode)
                    TutorialController.StepBack(2);

                // User info is refreshed only when the upgraded card is the current helper card.
                if (Game.runtimeData.monsterUpgradeTarget.cardId == Game.runtimeData.user.helperCard.cardId)
                    Game.UserInfoUpdated();
				ViewController.SwitchView(ViewIndex.INVENTORY_UPGRADE_ANIM, null, null);
                

            }, loginData.openId);
        }
        else if (state == STATE_INVENTORY_SELL)
        {
            // Sell, evolve and sync run successAction only on "0" and do nothing otherwise.
            if (eflag == "0")
            {
				successAction();
			}

        }
        else if (state == STATE_MONSTER_EVOLVE)
        {
            if (eflag == "0")
            {
                successAction();
            }
        }
        else if (state == STATE_USER_SYNC)
        {
            if (eflag == "0")
            {
                successAction();
            }
        }
        else
        {
            // Unmatched states, such as STATE_LOGIN_LOCAL_INFO that TC_Login sends when
            // isFirstLogin is false, only run successAction if it is set.
            if (successAction != null)
                successAction();
        }
    }
    
#endregion //AnotherFunctionCalelbyAndroid
    //Call the native function called by Android
    public void GetLoginDataCallBack(string LoginData)
    {
        // Missing fields default to empty, so a short reply never throws. For "id|key", only
        // openID and openKey are set and the state is empty.
        string[] getData = decodeTCLoginData(LoginData);

        string openID = getData.Length > 0 ? getData[0] : string.Empty;
        string openKey = getData.Length > 1 ? getData[1] : string.Empty;
        string pf = getData.Length > 2 ? getData[2] : string.Empty;
        string pfKey = getData.Length > 3 ? getData[3] : string.Empty;
        string payToken = getData.Length > 4 ? getData[4] : string.Empty;
        string sessionType = getData.Length > 5 ? getData[5] : string.Empty;
        string sessionID = getData.Length > 6 ? getData[6] : string.Empty;
        string channelID = getData.Length > 7 ? getData[7] : string.Empty;
        string eflag = getData.Length > 8 ? getData[8] : string.Empty;
        string state = getData.Length > 9 ? getData[9] : string.Empty;

        // The fields are passed on in the same positional order they were read.
        HandleGetLoginData(state, openID, openKey,
            pf, pfKey, payToken, sessionType,
            sessionID, channelID, eflag);
    }

    public void PurchaseLoginCallBack(string LoginData)
    {
        string[] getData = decodeTCLoginData(LoginData);

        string openID = getData.Length > 0 ? getData[0] : string.Empty;
        string openKey = getData.Length > 1 ? getData[1] : string.Empty;
        // The state is the tenth field. Only STATE_LOGIN does any work in this method.
        string state = getData.Length > 9 ? getData[9] : string.Empty;
		if (state == STATE_LOGIN)
        {
			// Checks the raw reply for a separator, so a single-field reply is reported as wholly
			// empty even when it has text.
			if (LoginData.IndexOf ("|") != -1) {
				if (getData [0] != string.Empty) {
					Dictionary<string, string> getOpenIDAndOpenKey = new Dictionary<string, string> ()
					{
						{ "uid", openID     },
						{ "token", openKey  },
						{ "secret", string.Empty},
						{ "name", string.Empty   }
					};

					// TryGetValue writes straight into the static fields. Both keys exist, so the
					// fields always receive openID and openKey.
					getOpenIDAndOpenKey.TryGetValue ("uid", out TC_OpenID);
					getOpenIDAndOpenKey.TryGetValue ("token", out TC_AccessToken);
					if (TC_LoginSuccessEvent != null)
						TC_LoginSuccessEvent (PlatformKeyToLoginType(Game.runtimeData.registrationType), getOpenIDAndOpenKey);
				} else {
					// ShowDialog writes this text only to the log.
					ShowDialog ("STATE_LOGIN Login Data is Empty!!!!");
				}
			} else {
				ShowDialog ("STATE_LOGIN Whole Login Data is Empty!!!!");
			}
            return;
        }
        else if (state == STATE_PURCHASE
                 || state == STATE_SHARE
                 || state == STATE_TESTING)
        {
            return;
        }
    }

    //This the callback from share api 
    public void ShareFail(string state)
    {
        // The state text appears only in the log line written by ShowDialog.
        ShowDialog("Share Fail!! State = "+ state);
    }

    public void SendHeartbeat(string heartbeatUrl,
                                         Dictionary<string, object> getParam,
                                         Dictionary<string, object> postParam)
    {
        // The query and form parameters are attached to one request and sent.
        URLRequest currentRequest = new URLRequest(heartbeatUrl);
        currentRequest.WithParam(getParam, postParam).Send(4, 3000);


    }

    // Function called by the object in game
    public void StopHeartBeat()
    {
        // Cancels the repeating call by its name string but leaves StartHeartBeat true.
        CancelInvoke("Heartbeat");
    }


    public void SendTLogMessage(string logMessage)
    {
        string openId = null;
		Debug.Log(" Android");
		// GetInstance creates the singleton if none exists yet. A missing or empty open id is
		// logged as an empty string.
		TencentLoginData loginData = GetInstance().TC_GetLoginData();
		openId = loginData != null ? loginData.openId : null;

		if (openId!=null && !openId.Equals(string.Empty))
        {
            Game.TencentTLog(logMessage, openId);
        }
        else
        {

            Game.TencentTLog(logMessage, string.Empty);
        }
    }

    // Sync data will interrupt the current network function
    public TencentLoginData RequestSyncData(System.Action onSuccess = null, System.Action onFail = null, string State = "")
    {
        // Only State is used, and it is not forwarded either. The cached pay-token data is
        // returned, or null.
        TencentLoginData currentDat = TC_GetPayToken(State);

        if (currentDat != null)
        {
            return currentDat;
        }

        return null;
    }

    #region TencetnDialog

    //***************************Dialog For Purchase Process *************************************//
    public static void ShowDialog(string showMessage)
    {
		// The message goes only to the log. The dialog shows a fixed localized title and an OK
		// button with an empty handler.
		Watchdog.Log ("Unity TencentManager::showdialog triggered  Message is " + showMessage);
        DialogBuilder builder = new DialogBuilder();
        builder.SetTitle(Locale.t("LABEL_TC_52"));
        builder.AddButton(Locale.t("LABEL_OK"), () => { });
        builder.Show();
    }

    #endregion //TencentDialog


    #region IAP Inits

    public static void InvokePurchaseSuccessEvent(TencentPurchase p)
    {
        TC_PurchaseSuccessEvent(p);
    }

    public static void InvokePurchaseFailEvent(int errorCode)
    {
        TC_PurchaseFailEvent(errorCode);
    }

    #endregion //IAP

    //***************************Helper Functions *************************************//
    //Reset all address callback
    private static void ResetExternalAction()
    {
        // Clears every stash field HandleGetLoginData reads, except calimRewardAction.
        option = null;
        successAction = null;
        cancelAction = null;
        failAction = null;
        viewIdentifier = ViewIndex.None;
        outsideNum = 0;
        outsideString = string.Empty;
    }

    public bool repeatRefreshToken()
    {
        // Starting from 1, the first call makes the count 2 and the second makes it 3, both
        // returning false. The third call resets it to 1 and returns true.
        if (retryCount < 3)
        {
            retryCount++;
            return false;
        }

        retryCount = 1;

        return true;

    }

    public void TakeScreenShotToByteArray(System.Action nextAction)
    {
        StartCoroutine(TakeScreenShot(nextAction));
    }

    public IEnumerator TakeScreenShot(System.Action nextAction)
    {
        // ReadPixels needs the frame to be fully rendered, which WaitForEndOfFrame provides. The
        // earlier half-second wait lets a just-activated overlay render first.
        yield return new WaitForSeconds(0.5f);

        yield return new WaitForEndOfFrame();

        Texture2D screenshot = null;
        // Create a texture the size of the screen, RGB24 format
        screenshot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        // Reads the full screen rectangle into the texture; the PNG encoding below uses the
        // texture's RGB24 format.
        screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenshot.Apply();
        // Convert the image from the texture and save it to the public property
        getImgByte = screenshot.EncodeToPNG();
        // Call the callback function after the wait is over.
        yield return new WaitForSeconds(1f);
        // nextAction runs one more second later and reads the getImgByte set above.
        nextAction();
    }

      

    public bool SaveGifToPng(string filename, byte[] data)
    {
        // The native method's bool result is returned unchanged.
        return _tencentPluginsClass.CallStatic<bool>("Unity_SaveGifToPng", new object[] { filename, data   });
    }

    /// <summary>
    ///  Download the image as Byte[] to local
    /// </summary>
    /// <param name="url"></param>
    public void BatchDownloadImageToCache( string[] url)
    {
        if (url == null || url.Length <= 0)
        {
            return;
        }

        // The caller's array is rewritten in place to cache paths. The copies keep the original
        // entries and are passed as the download list.
        string[] tempUrl= new string[url.Length];


        for (int i = 0; i < url.Length; i++)
        {

            // Copies keep the original entry, so the rewrite on the next line does not change the
            // download source.
            tempUrl[i] = string.Copy (url[i]);

            // An entry "icon.png" becomes CommonImageCachePath plus "icon.png", ending in
            // "/CommonPic/icon.png".
            url[i] = CommonImageCachePath + url[i];

         
        }


        // Sources go first and destinations second. The shared index ties each download to its
        // cache path.
        BatchDownloadImage(tempUrl, url);
    }

    public void BatchDownloadImage(string[] url, string[] fileName)
    {

        if (url.Length <= 0 || fileName.Length <= 0)
        {
            return;
        }

        // Pairs are matched by index, so mismatched lengths send nothing.
        if (url.Length != fileName.Length)
        {
            Watchdog.LogError("Batch Download Image list is not equal size !");
            return;
        }

        for (int i = 0; i < url.Length; i++)
        {

            // A timestamp query is appended in place, which changes the caller's array. "a.png"
            // becomes "a.png?t=" followed by the current timestamp.
            url[i] += "?t="+Common.getTimeStamp();
        }

        _tencentPluginsClass.CallStatic("Unity_BatchDownloadImage", new object[] { url, fileName });
    }








    public void DownloadImageCallback(string filePath)
    {
        // The social cache path is checked first. A path that matches neither posts no
        // notification.
        if (filePath.Contains(SocialPlatformManager.ImageCachePath))
        {
            MNotificationController.Instance().PostNotification(MNotificationIndex.SN_IconDownloadCompleted, SocialPlatformManager.ImageCachePath,filePath);
        }
        else if (filePath.Contains(CommonImageCachePath)) {
            MNotificationController.Instance().PostNotification(MNotificationIndex.Common_ImageDownloadCompleted, CommonImageCachePath, filePath);
        }
    }

    /// <summary>
    /// Shows the wake up notification result dialog.
    /// </summary>
    /// <param name="flag"></param>
    public  void WakeUpNotifyCallBack(string flag)
    {

       int code = 0;
       // Non-numeric flags parse to 0, which, like 5 and any other code, shows no dialog.
       int.TryParse(flag, out code);

        string title = Locale.t("LABEL_TC_96");
        string ok_message = Locale.t("LABEL_TC_21");
        string content = string.Empty;
        switch (code)
        {
            case 1:
            case 2:
                content = Locale.t("LABEL_TC_232");
                break;
            case 3:
            case 4:
                content = Locale.t("LABEL_TC_233");
                break;
            case 5: // Android Cannot get the Message --> do nothing
                content = string.Empty;
                break;
            default:
                break;
        }

        if (content != string.Empty)
        {
            TopDialogBuilder builder = new TopDialogBuilder(title, content, ok_message);
            builder.Show();
        }
    }

    #region privacyPage
    //Call by FadeInConfirmationViewOnGUI , core 
    public string GetPrivacyPolicy(int page)
    {
        string getPath = filePath.Replace("#", page.ToString());
        // Reads a plain file path relative to the working directory. A missing file gives an empty
        // string.
        return Load(getPath);
    }

    //Call by FadeInConfirmationViewOnGUI , core 
    public void UnloadPrivacyPolicy()
    {
        // Replacing the dictionary drops every cached page.
        privacyDict = new Dictionary<string, string>();
    }

    private string Load(string fileName)
    {
        try
        {
            string line;

            // Opening or reading errors go to the catch, which logs them and returns an empty
            // string.
            StreamReader r = new StreamReader(fileName, System.Text.Encoding.UTF8);

            string result = string.Empty;
            using (r)

            {
                do
                {
                    line = r.ReadLine();
                    if (line != null)
                    {
                        // Lines are joined with no separator, so the file's line breaks are lost.
                        result += line;
                    }
                }
                while (line != null);

                r.Close();

                return result;

            }
        }
        catch (Exception e)
        {
            Debug.LogError("Exception: " + e.ToString());
            Debug.LogError("Error reading file: " + fileName);
            Debug.LogError("Please check if the file exists under this folder: StreamingAssets");


            return string.Empty;
        }
    }

    public void GetPrivacyPolicy(int page, Action<string> onSuccess)
    {
        string finalPath = filePath.Replace("#", page.ToString());
        // Cached pages reach the callback synchronously. Others load through a coroutine and are
        // cached before the callback runs.
        if (privacyDict.ContainsKey(finalPath))
        {
            if (onSuccess != null)
                onSuccess(privacyDict[finalPath]);
        }
        else
        {
            StartCoroutine(StreamLoad(finalPath, result =>
            {
                privacyDict.Add(finalPath, result);
                if (onSuccess != null)
                    onSuccess(result);
            }));
        }
    }

    IEnumerator StreamLoad(string filePath, Action<string> onSuccess)
    {
        string result = string.Empty;

        // Resources.Load looks the path up under a Resources folder, with no file extension.
        TextAsset getText = Resources.Load(filePath) as TextAsset;
        // Yields one frame before reading, so the callback never runs in the frame of the request.
        yield return null;
        result = getText.ToString();
        if (onSuccess != null)
        {
            onSuccess(result);
        }

    }

    #endregion privacyPage


    #region heartBeatThread
    // This is the heart Beat that is used to tell QQ that the game is still running and using their wallet
    private void Heartbeat()
    {
        if (StartHeartBeat)
        {
            TencentLoginData currentData = TC_GetLoginData();

            string heartbeatUrl = "http://heartbeat.example/heartbeatCall.php";
            // "qq" and "guest" registrations use the QQ heartbeat URL. Every other key, WeChat
            // included, uses the WeChat URL.
            if (Game.runtimeData.registrationType=="qq" || Game.runtimeData.registrationType == "guest")
            {
                heartbeatUrl = Core.Config.heartbeatQQUrl; //if the player is login with QQ
            }
            else
            {
                heartbeatUrl = Core.Config.heartbeatWXUrl; //if the player is login with WeChat
            }

            string openId = string.Empty;

            if (currentData != null)
            {
            	openId = currentData.openId;
            }
            else
            {
            	openId = "alex test";
            }

            // For BreakPoint Reconnect
            if (Game.runtimeData!=null && Game.runtimeData.user!=null && Game.runtimeData.user.uid!=0 && Game.runtimeData.user.uid!=1)
            {
            	// Sent only when a user exists and its uid is neither 0 nor 1.
            	Dictionary<string, object> getParam = new Dictionary<string, object>() {
            		{"uid", Game.runtimeData.user.uid},
            		{"level", Game.runtimeData.user.level},
            		{"totalFriends", Game.runtimeData.user.totalFriends},
            		{"platform", SystemInformation.Platform.ToLower()},
            		{"deviceKey", SystemInformation.LocalKey},
            		{"user_id",openId},
                    {"vGameAppID",TC_GetAppID() },
                    { "timestamp", Watchdog.GetTimeStamp() }
            	};
				// The hash covers the path plus the query built from getParam before "hash" is
				// added, so it covers every other parameter.
				string hash = Checksum.GetHash("/heartbeatCall.php" + URLBuilder.BuildQuery(getParam, true), string.Empty);
				getParam.Add("hash", hash);
				Dictionary<string, object> postParam = new Dictionary<string, object>
				{
					{ "systemInfo", SystemInformation .SummaryJSON},
					{ "totalFriend", Game.runtimeData.user.totalFriends}
				};
				// The system summary and friend count go in the post body, while the signed values
				// go in the query.
				SendHeartbeat(heartbeatUrl, getParam, postParam);
			}

        }
    }
    #endregion heartBeatThread



    //***************************To be disused Functions for WeChat Testing *************************************//

    public void TC_GetWeChatUserDiscountInfo(int userLevel)
    {
     
    }

    public void CheckAccountAndPlatform()
    {
        // Sends a parameterless native request; nothing is returned to Unity here.
        _tencentPluginsClass.CallStatic("Unity_CheckAccountAndPlatform");
    }
}
