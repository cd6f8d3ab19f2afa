/*
 * A card list with a capacity: it reports when it is full and looks up cards by id.
 */
using System.Collections.Generic;

public class Inventory
{
	public List<Card> cards = new List<Card>();
	public int size;

	public bool isFull
	{
		// Full once the count reaches size, so a size of 0 always reads full.
		get { return cards.Count >= size; }
	}

	public Card GetCard(int cardId)
	{
		return cards.Find(c => c.cardId == cardId);
	}
}
