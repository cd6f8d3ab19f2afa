using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A request sent in the background: GET parameters in the URL, POST parameters as a form.
/// </summary>
public class URLRequest
{
	readonly string url;
	Dictionary<string, object> getParams;
	Dictionary<string, object> postParams;

	public URLRequest(string url)
	{
		this.url = url;
	}

	public URLRequest WithParam(Dictionary<string, object> getParams, Dictionary<string, object> postParams)
	{
		this.getParams = getParams;
		this.postParams = postParams;
		return this;
	}

	/// <summary>
	/// Tries up to tries times, each waiting at most timeoutMs for an answer.
	/// </summary>
	public URLRequest Send(int tries, int timeoutMs)
	{
		Game.StartRoutine(Sending(tries, timeoutMs / 1000f));
		return this;
	}

	IEnumerator Sending(int tries, float timeout)
	{
		for (int i = 0; i < tries; i++)
		{
			string full = url + (getParams != null ? URLBuilder.BuildQuery(getParams, true) : string.Empty);
			WWW www;
			if (postParams == null)
			{
				www = new WWW(full);
			}
			else
			{
				WWWForm form = new WWWForm();
				foreach (var p in postParams)
				{
					form.AddField(p.Key, p.Value + string.Empty);
				}
				www = new WWW(full, form);
			}
			for (float until = Time.realtimeSinceStartup + timeout; !www.isDone && Time.realtimeSinceStartup < until;)
			{
				yield return null;
			}
			if (www.isDone && www.error == null)
			{
				yield break;
			}
			Watchdog.LogWarning("Request to " + url + " failed: " + (www.error ?? "timed out"));
		}
	}
}
