using System;

/// <summary>The data behind one icon of a card grid: the card, its kind and an optional extra set-up step.</summary>
public class DataCardIcon
{
	public enum Type { INVENTORY_CARD }

	public Card card;
	public Type type = Type.INVENTORY_CARD;
	public Action<DataCardIcon, GridViewDataCardIcon> initAction;

	public DataCardIcon(Card card) { this.card = card; }

	/// <summary>Runs after the icon shows this data, to adjust its overlays.</summary>
	public void SetInitAction(Action<DataCardIcon, GridViewDataCardIcon> action) { initAction = action; }
}
