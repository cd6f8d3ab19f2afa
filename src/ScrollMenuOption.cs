using UnityEngine;

/// <summary>
/// One row of a list or a dialog: a tappable button with a title, a second line and an optional
/// highlight. Rows for rewards and purchase options are filled straight from their data.
/// </summary>
public class ScrollMenuOption : Button
{
	public TextMesh title_TM;
	public TextMesh desc_TM;
	public GameObject special_GO;

	public virtual void Init(object data)
	{
		Reward reward = data as Reward;
		PurchaseOption option = data as PurchaseOption;
		if (reward != null) Show(reward.title, reward.message, reward.isNew);
		else if (option != null) Show(option.title, option.formattedPrice, option.bonus > 0);
	}

	protected void Show(string title, string desc, bool special)
	{
		if (title_TM != null) title_TM.text = title ?? string.Empty;
		if (desc_TM != null) desc_TM.text = desc ?? string.Empty;
		if (special_GO != null) special_GO.SetActive(special);
	}
}
