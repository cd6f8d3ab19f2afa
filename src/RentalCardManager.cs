using System.Collections.Generic;

/// <summary>The card icons that show a card with an expiry time (a rental card).</summary>
public class RentalCardManager
{
	public static List<CardIcon> rentalCardList = new List<CardIcon>();
}
