using System;
using UnityEngine;

/// <summary>The player's level-up over the battle result: the new level and what it brought; a tap closes it.</summary>
public class LevelupAnimation : Button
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
