/*
 * Shows cards as a grid of icons and hands taps on to hooks that subclasses override. WillEnter
 * registers the sort options if _ShowFilter allows it, then calls _BuildGrid. _BuildGrid empties
 * or creates the one Grid, places an icon for each entry of _CreateDataCardList, and wires the
 * icon through OnItemInit. ShouldExitScene saves the grid's scroll y, and the next build restores
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A view picking cards from the inventory in a grid of card icons, five to a row inside
/// _scrollAreaRect. Tapping a card toggles it in Game.runtimeData.selectionGridView (multiple
/// selection) and calls _MultiSelected, or calls _SingleSelected. With a filter, the title bar's
/// list button picks the sort order.
/// </summary>
public class Inventory_Selection_View : View
{
	public class Grid
	{
		/// <summary>
		/// Maps each card's data to its icon; writing the same data key again replaces the earlier
		/// entry.
		/// </summary>
		readonly Dictionary<DataCardIcon, GridViewDataCardIcon> _items = new Dictionary<DataCardIcon, GridViewDataCardIcon>();
		public readonly Transform container;

		public Grid(Transform parent)
		{
			container = new GameObject("Grid").transform;
			container.parent = parent;
			container.localPosition = Vector3.zero;
		}

		public Dictionary<DataCardIcon, GridViewDataCardIcon> GetAvailableItems() { return _items; }

		internal void Add(DataCardIcon data, GridViewDataCardIcon icon) { _items[data] = icon; }

		/// <summary>
		/// Destroys the tracked icons, but the container object itself is kept for the next build.
		/// </summary>
		internal void Clear()
		{
			foreach (GridViewDataCardIcon icon in _items.Values) Destroy(icon.gameObject);
			_items.Clear();
		}
	}

	public const int COLUMNS = 5;

	/// <summary>
	/// x and y offset the first icon; width / COLUMNS gives the cell size (625 / 5 = 125).
	/// </summary>
	public Rect _scrollAreaRect = new Rect(15, 260, 625, 490);
	public MenuTitleBarSize _titleSize;
	public Grid gridPrefab;

	SortType _sortType = SortType.RARITY;
	/// <summary>
	/// The container's local y from the last exit, put back by every _BuildGrid.
	/// </summary>
	float _storedPosition;

	public virtual float GetStoredPosition() { return _storedPosition; }
	public virtual void SetStoredPosition(float position) { _storedPosition = position; }

	protected virtual bool _ShowFilter() { return false; }
	protected virtual List<SortType> _GetAvailableSortType() { return Enum.GetValues(typeof(SortType)).Cast<SortType>().ToList(); }
	protected virtual SortType _GetCurrentSortType() { return _sortType; }
	protected virtual void _SetAvailableSortType(SortType sortType) { _sortType = sortType; }

	/// <summary>
	/// One entry per card, in the order Game.GetFilteredInventory returns them.
	/// </summary>
	protected virtual List<DataCardIcon> _CreateDataCardList()
	{
		var cards = new List<DataCardIcon>();
		foreach (Card card in Game.GetFilteredInventory()) cards.Add(new DataCardIcon(card));
		return cards;
	}

	protected virtual void _MultiSelected(DataCardIcon data, GridViewDataCardIcon prefab) { }
	protected virtual void _SingleSelected(DataCardIcon data, GridViewDataCardIcon prefab) { }

	public virtual void OnItemInit(DataCardIcon data, GridViewDataCardIcon prefab)
	{
		prefab.Init(data);
		prefab.onSelect = icon => _OnSelect(data, icon);
	}

	public override void WillEnter()
	{
		base.WillEnter();
		if (_ShowFilter()) {
			// Choosing an option stores that sort type and rebuilds the grid at once.
			SortingOptions.Setup(_GetAvailableSortType().Select(type => new SortingOptions.Option((string)Common.GetSortingTypeName(type), () => {
				_SetAvailableSortType(type);
				_BuildGrid();
			}, 0f)).ToList());
			titleBar.EnableButton((string)Common.GetSortingTypeName(_GetCurrentSortType()), MenuTitleBar.ButtonType.LIST, () => { SortingOptions.Prompt(false); });
		}
		_BuildGrid();
	}

	public override bool ShouldExitScene()
	{
		// Saves 0 when no grid was ever built.
		SetStoredPosition(gridPrefab != null ? gridPrefab.container.localPosition.y : 0f);
		return base.ShouldExitScene();
	}

	void _BuildGrid()
	{
		if (gridPrefab != null) gridPrefab.Clear();
		else gridPrefab = new Grid(transform);
		float cell = _scrollAreaRect.width / COLUMNS;
		int i = 0;
		foreach (DataCardIcon data in _CreateDataCardList()) {
			GridViewDataCardIcon icon = ((GameObject)Instantiate(Core.globalPrefab.GridViewDataCardIcon)).GetComponent<GridViewDataCardIcon>();
			icon.transform.parent = gridPrefab.container;
			icon.transform.localScale = Vector3.one;
			// Column is i % 5 and row is i / 5: with i = 7 that gives column 2 and row 1, so x =
			// 15 + 250 = 265 and y = -260 - 125 = -385.
			icon.transform.localPosition = new Vector3(_scrollAreaRect.x + cell * (i % COLUMNS), -_scrollAreaRect.y - cell * (i / COLUMNS), 0);
			gridPrefab.Add(data, icon);
			OnItemInit(data, icon);
			icon.cardIcon.name = "GridCard" + i;
			i++;
		}
		// A rebuild from a sort option returns to the y saved at the last exit, not to the current
		// scroll.
		gridPrefab.container.localPosition = new Vector3(0, GetStoredPosition(), 0);
	}

	void _OnSelect(DataCardIcon data, GridViewDataCardIcon icon)
	{
		SelectionGridView selection = Game.runtimeData.selectionGridView;
		if (selection != null && selection.isMultiple) {
			// Only a selectable icon with a card changes the selection, but _MultiSelected runs
			// either way.
			if (icon.canSelect && data.card != null) selection.Toggle(data.card.cardId);
			_MultiSelected(data, icon);
		} else {
			_SingleSelected(data, icon);
		}
	}
}
