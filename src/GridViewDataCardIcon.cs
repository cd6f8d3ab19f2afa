using System;
using UnityEngine;

/// <summary>
/// A card icon of a card grid, with overlays (texts, selection mark, bonus mark). Icons are pooled:
/// Core builds forty and parks them in ViewController's cache area, where Reset clears them.
/// </summary>
public class GridViewDataCardIcon : iMonoBehaviour
{
	public class AddOn : MonoBehaviour
	{
		public TextContent topText_TC;
		public TextContent midText_TC;
		public TextContent BotText_TC;
		public GameObject selected_GO;
		public GameObject upgradeBonus_GO;
		public tk2dSprite textBackground_Sprite;

		public void Hide()
		{
			topText_TC.gameObject.SetActive(false);
			midText_TC.gameObject.SetActive(false);
			BotText_TC.gameObject.SetActive(false);
			selected_GO.SetActive(false);
			upgradeBonus_GO.SetActive(false);
		}
	}

	public AddOn addOn;
	public CardIcon cardIcon;
	public bool enable = true;
	public bool canSelect = true;
	/// <summary>Called when the icon is tapped while enabled.</summary>
	public Action<GridViewDataCardIcon> onSelect;

	public DataCardIcon data { get; private set; }

	public void Setup()
	{
		if (cardIcon == null) cardIcon = CardIcon.Create(transform);
	}

	public void Init(DataCardIcon dataCardIcon)
	{
		Setup();
		data = dataCardIcon;
		addOn.Hide();
		cardIcon.Init(data.card);
		cardIcon.onTap = () => { if (enable && onSelect != null) onSelect(this); };
		if (data.initAction != null) data.initAction(data, this);
	}

	public void Reset()
	{
		data = null;
		onSelect = null;
		enable = true;
		canSelect = true;
		addOn.Hide();
		if (cardIcon != null) {
			cardIcon.Init();
			Dim(false);
			Transparent(false);
		}
	}

	public void Dim(bool dim) { cardIcon.SetDarken(dim); }

	public void Transparent(bool transparent) { cardIcon.SetTransparent(transparent); }
}
