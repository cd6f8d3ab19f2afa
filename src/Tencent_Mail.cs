/*
 * Holds one mail item's data and provides two static helpers that forward mail requests and item
 * claims to Game. The constructors only copy their arguments, so giftValue and card keep their
 * field defaults.
 */
using UnityEngine;



public class Tencent_Mail : MonoBehaviour
{
    public int mailId;
    public int createDate;
    public TencentMailGiftType giftType;
    public int giftValue;
    public string title = string.Empty;
    public string content = string.Empty;
    /// <summary>
    /// Defaults to a Card built from 0 until it is assigned.
    /// </summary>
    public Card card = new Card(0);

    public Tencent_Mail(int mailId, int createDate, string title, string content)
    {
        this.mailId = mailId;
        this.createDate = createDate;
        this.title = title;
        this.content = content;
    }

    public Tencent_Mail(int mailId, int createDate, string title, string content, TencentMailGiftType type)
    {
        this.mailId = mailId;
        this.createDate = createDate;
        this.title = title;
        this.content = content;
        this.giftType = type;
    }


    public static void RequestMail(System.Action onSuccess, System.Action onFail, TencentMailType mailType)
    {
        string mailRestful = "/system";

        // REQUEST_SYSTEM_MAIL maps to "/system", while REQUEST_EVENT_MAIL and every other value
        // fall to "/event", so the initial value is always replaced.
        switch (mailType)
        {
            case TencentMailType.REQUEST_EVENT_MAIL:
            default:
                mailRestful = "/event";
                break;
            case TencentMailType.REQUEST_SYSTEM_MAIL:
                mailRestful = "/system";
                break;
        }
        Game.TencentRequestMail(onSuccess, onFail, mailRestful);
    }

    public static void ClaimMail(System.Action onSuccess, System.Action onFail, int mailId, TencentLoginData loginData)
    {
        // Wraps each callback in a lambda and passes loginData before mailId; both callbacks must
        // be non-null when they are invoked.
        Game.TencentClaimMailItem(new System.Action(() =>
        {
            onSuccess.Invoke();
        }),

        new System.Action(() =>
        {
            onFail.Invoke();
        }),
        loginData, 
        mailId);
    }
}
