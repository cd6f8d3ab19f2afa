using System;
using UnityEngine;

/// <summary>A card whose skill levelled up: the card, the skill's new level and cooldown; a tap closes it.</summary>
public class SkillLvUpAnimation : Button
{
	public TextMesh card_TM;
	public TextMesh title_TM;
	public TextMesh message_TM;

	public void PlayStep1(Action onComplete, Card card, string title, string message)
	{
		card_TM.text = card.name;
		title_TM.text = title;
		message_TM.text = message;
		onTap = () => { Destroy(gameObject); onComplete(); };
	}
}
