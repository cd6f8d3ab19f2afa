using System.Collections.Generic;

/// <summary>The card icons showing a rented card (a card with an expiry time).</summary>
public class RentalCardManager
{
	public static List<CardIcon> rentalCardList = new List<CardIcon>();
}
