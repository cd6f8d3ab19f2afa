/// <summary>
/// The sign-in data the Tencent SDK hands back: identity, tokens and session.
/// </summary>
public class TencentLoginData
{
	public string openId;
	public string openKey;
	public string pf;
	public string pfKey;
	public string payToken;
	public string sessionType;
	public string sessionId;
	public string channelId;
}
