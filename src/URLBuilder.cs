using System.Collections.Generic;
using System.Linq;

public class URLBuilder
{
	/// <summary>
	/// "?a=1&amp;b=2" in the dictionary's order; escape URL-encodes the values.
	/// </summary>
	public static string BuildQuery(Dictionary<string, object> parameters, bool escape)
	{
		return "?" + string.Join("&", parameters.Select(p => p.Key + "=" + (escape ? UnityEngine.WWW.EscapeURL(p.Value + string.Empty) : p.Value)));
	}
}
