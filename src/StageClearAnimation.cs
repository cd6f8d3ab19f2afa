using System;
using UnityEngine;

/// <summary>A stage cleared for the first time, with the diamonds it gave; a tap closes it.</summary>
public class StageClearAnimation : Button
{
	public TextMesh title_TM;
	public TextMesh message_TM;

	public void PlayStep1(Action onComplete, string title, string message)
	{
		title_TM.text = title;
		message_TM.text = message;
		onTap = () => { Destroy(gameObject); onComplete(); };
	}
}
