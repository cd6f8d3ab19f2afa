using System;
using System.Linq;

/// <summary>
/// The cards picked in a selection grid: a fixed number of slots holding card ids, -1 for an empty
/// slot. Picking fills the first empty slot; picking again empties the card's slot (the first slot
/// only when canRemoveFirst).
/// </summary>
public class SelectionGridView
{
	public bool isMultiple;
	public bool canRemoveFirst;
	public int[] selectedIds;

	public SelectionGridView(bool isMultiple, int slots, bool canRemoveFirst, int[] ids)
	{
		this.isMultiple = isMultiple;
		this.canRemoveFirst = canRemoveFirst;
		selectedIds = ids ?? Enumerable.Repeat(-1, slots).ToArray();
	}

	public bool isSelectedAll { get { return selectedIds.All(id => id >= 0); } }

	public void Toggle(int cardId)
	{
		int slot = Array.IndexOf(selectedIds, cardId);
		if (slot >= 0) {
			if (slot > 0 || canRemoveFirst) selectedIds[slot] = -1;
		} else {
			int free = Array.IndexOf(selectedIds, -1);
			if (free >= 0) selectedIds[free] = cardId;
		}
	}
}
