/// <summary>The two mail boxes: event mails and system mails.</summary>
public enum TencentMailType
{
	REQUEST_EVENT_MAIL,
	REQUEST_SYSTEM_MAIL,
}
