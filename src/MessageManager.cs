using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <summary>
/// The session's messages, as login sends them: the private message "title|content", the rolling
/// notices with their timing in seconds, and the mails last fetched (Game.TencentRequestMail).
/// </summary>
public class MessageManager
{
	internal static MessageManager instance = new MessageManager();

	public string mailPrivateMessage;
	public float noticeInterval = 30f;
	public float playInterval = 10f;
	public List<MessageObject> rollingMessageList = new List<MessageObject>();

	[JsonIgnore]
	public List<Tencent_Mail> mails = new List<Tencent_Mail>();

	public static MessageManager GetInstance()
	{
		return instance;
	}
}
