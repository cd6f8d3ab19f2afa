/// <summary>A notice of the rolling ticker, as login sends it (MessageManager.rollingMessageList).</summary>
public class MessageObject {
	public string content;
}
