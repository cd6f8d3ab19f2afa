/// <summary>
/// The draw: goes straight on to the draw result, which reveals the cards of the last draw
/// (Game.runtimeData.lastLuckyDrawCards), one or more, and goes on to afterLuckyDrawView.
/// </summary>
public class Shop_DrawCard_View : View
{
	public override void OnEnterDidFinish()
	{
		base.OnEnterDidFinish();
		ViewController.SwitchView(ViewIndex.SHOP_DRAWCARDS_RESULT);
	}
}
