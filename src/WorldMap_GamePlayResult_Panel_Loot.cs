/*
 * SetMaskedCard lays out one "?" label per loot in rows of five, then ShowMaskedCard's coroutine
 * reveals them in order, one every 0.2 seconds, and finally calls onComplete. Both read the same
 * _loots and _cards lists by index, so SetMaskedCard must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle result's lower panel: one face-down card per loot item, turned over one by one;
/// monsters not collected before the battle are marked new.
/// </summary>
public class WorldMap_GamePlayResult_Panel_Loot : ContainerObject
{
	List<Loot> _loots = new List<Loot>();
	readonly List<TextMesh> _cards = new List<TextMesh>();

	public void Setup() { ForceOut(); }

	public float OnEnter(int interval, int offsetX, int offsetY, int offsetZ, Action onComplete)
	{
		// The float overload from ContainerObject returns the entry's duration, and onComplete
		// waits that long.
		float time = OnEnter((float)interval, offsetX, offsetY, offsetZ);
		if (onComplete != null) StartCoroutine(Core.WaitAndStartAction(time, onComplete));
		return time;
	}

	public void SetMaskedCard(List<Loot> loots, List<int> newMonstersId)
	{
		_loots = loots;
		for (int i = 0; i < loots.Count; i++) {
			TextMesh card = new GameObject("Loot" + i).AddComponent<TextMesh>();
			card.transform.parent = transform;
			// Five to a row, 120 apart and centred. For example, index 7 sits at x = 2*120-240 = 0
			// and y = -120.
			card.transform.localPosition = new Vector3(i % 5 * 120 - 240, i / 5 * -120, -1);
			card.text = "?";
			_cards.Add(card);
		}
	}

	public void ShowMaskedCard(Action onComplete, List<int> newMonstersId)
	{
		StartCoroutine(_TurnOver(onComplete, newMonstersId));
	}

	IEnumerator _TurnOver(Action onComplete, List<int> newMonstersId)
	{
		for (int i = 0; i < _loots.Count; i++) {
			yield return new WaitForSeconds(.2f);
			AudioController.sfx.Play(TOS.SfxId.CARD_CHANGE);
			Loot loot = _loots[i];
			switch (loot.type) {
			case Loot.Type.MONSTER:
				_cards[i].text = loot.card.name + " Lv" + loot.card.level + (newMonstersId.Contains(loot.card.monsterId) ? " NEW" : "");
				break;
			case Loot.Type.COIN:
				_cards[i].text = loot.amount + " " + Locale.t("LABEL_112");
				break;
			case Loot.Type.DIAMOND:
				_cards[i].text = Locale.plural(loot.amount, "LABEL_108");
				break;
			default:
				_cards[i].text = loot.type.ToString();
				break;
			}
		}
		// Called without a null check, so ShowMaskedCard needs a non-null action.
		onComplete();
	}
}
