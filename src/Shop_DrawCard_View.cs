using System.Collections.Generic;

/// <summary>
/// The draw: reveals the cards of the last draw (Game.runtimeData.lastLuckyDrawCards) one after
/// another, then lists them on the draw result, which goes on to afterLuckyDrawView. A single
/// card is revealed by the draw result itself, so it is not shown here first.
/// </summary>
public class Shop_DrawCard_View : View
{
	public override void OnEnterDidFinish()
	{
		base.OnEnterDidFinish();
		_Reveal(Game.runtimeData.lastLuckyDrawCards.Count > 1 ? 0 : 1);
	}

	void _Reveal(int index)
	{
		List<Card> cards = Game.runtimeData.lastLuckyDrawCards;
		if (index >= cards.Count) {
			ViewController.SwitchView(ViewIndex.SHOP_DRAWCARDS_RESULT);
			return;
		}
		Game.runtimeData.isNewCard = !Game.runtimeData.storedCollectedMonstersId.Contains(cards[index].monsterId);
		CardViewController.CardGet(cards[index], () => { _Reveal(index + 1); });
	}
}
