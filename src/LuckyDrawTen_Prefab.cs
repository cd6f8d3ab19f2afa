using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The page a many-card draw is shared with: the player's name and the drawn cards five to a row,
/// over the dialog layer. Its back button runs the action given to Setup.
/// </summary>
public class LuckyDrawTen_Prefab : MonoBehaviour
{
	public TextContent name_TC;
	public Transform cards_T;
	public Button back_Btn;

	public void Setup(List<Card> cards, Action onBack)
	{
		transform.parent = MenuLayer.dialogLayer_T;
		transform.localPosition = new Vector3(0, 0, -100);
		gameObject.SetActive(false);
		name_TC.Text = Game.runtimeData.user.name;
		for (int i = 0; i < cards.Count; i++) {
			CardIcon icon = CardIcon.Create(cards[i], cards_T);
			icon.transform.localPosition = new Vector3(120 * (i % 5), -130 * (i / 5), 0);
		}
		back_Btn.onTap = onBack;
	}

	/// <summary>onShown runs once the page is on screen (a screenshot then shows it).</summary>
	public void Show(Action onShown)
	{
		gameObject.SetActive(true);
		onShown();
	}

	public void Hide()
	{
		Destroy(gameObject);
	}
}
