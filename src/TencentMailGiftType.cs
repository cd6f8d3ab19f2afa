/// <summary>The kind of gift a mail carries; the server sends only its value (Tencent_Mail.giftValue).</summary>
public enum TencentMailGiftType
{
}
