/// <summary>
/// A purchase result from the Tencent SDK, kept as its still-escaped '|'-separated fields: result code first.
/// </summary>
public class TencentPurchase
{
	public string[] fields;

	public TencentPurchase(string paymentInfo)
	{
		fields = paymentInfo.Split('|');
	}
}
