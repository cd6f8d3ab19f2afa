/// <summary>
/// Holds one store offer copied from JSON. The JSON constructor sets currencyCode to CNY whatever
/// the symbol, and formattedPrice joins symbol and price with no space, e.g. symbol ¥ and price 6
/// give ¥6.
/// </summary>
public class PurchaseOption
{
	public int itemId;

	public int diamonds;

	public string title;

	public string description;

	public string productIdentifier;

	public string currencySymbol;

	public string currencyCode;

	public string formattedPrice;

	public int bonus;

	public string bonusTitle;

	public PurchaseOption()
	{
	}

	public PurchaseOption(GameJSON.PurchaseOption option)
	{
		this.itemId = option.itemId;
		this.title = option.title;
		this.productIdentifier = option.productIdentifier;
		this.diamonds = option.diamonds;
		this.currencySymbol = option.currencySymbol;
		this.currencyCode = "CNY";
		this.formattedPrice = option.currencySymbol + option.price;
		this.bonus = option.bonus;
		this.bonusTitle = option.bonusTitle;
	}
}
