/*
 * Lets the player choose up to five cards for the current team from a sorted, filtered inventory
 * grid. Setup seeds a shared SelectionGridView with the team's card ids, using -1 for empty slots.
 * Each selection recomputes the total card size against teamSize and restyles every grid item. OK
 * copies the selection back into the team, and ShouldExitScene resets the team unless OK or Back
 * set _expectedBack first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TOS;

public class Team_SetMultiTeammate_View : Inventory_Selection_View {

	/// <summary>
	/// Static, so the grid's scroll offset outlives the view instance. The base class reads and
	/// writes it through the two overrides.
	/// </summary>
	static float _storedPosition = 0;
	public override void SetStoredPosition (float i)
	{
		_storedPosition = i;
	}
	public override float GetStoredPosition ()
	{
		return _storedPosition;
	}
	public static void ResetStoredPosition(){
		_storedPosition = 0;
	}

	bool _expectedBack;

	List<SortType> _availableSortType = new List<SortType>{
		SortType.RARITY,
		SortType.NEW_GET,
		SortType.FAVOUR,
		SortType.ATTRIBUTE,
		SortType.HP,
		SortType.ATTACK,
		SortType.RECOVER
	};
	/// <summary>
	/// Shares its value with Game.runtimeData.currentSortingType.team, so the choice persists. A
	/// stored type that is not in the list falls back to the first entry, RARITY.
	/// </summary>
	SortType _sortType {
		get{
			var type = (SortType)Game.runtimeData.currentSortingType.team;
			return _availableSortType.Contains(type) ? type : _availableSortType[0];
		}
		set{
			Game.runtimeData.currentSortingType.team = (int)value;
		}
	}
	protected override bool _ShowFilter () {
		return true;
	}

	protected override List<SortType> _GetAvailableSortType () {
		return _availableSortType;
	}

	protected override SortType _GetCurrentSortType () {
		return _sortType;
	}

	protected override void _SetAvailableSortType (SortType sortType) {
		_sortType = sortType;
	}

	public override void Setup (View.ViewData data = null) {
		base.Setup(data);
		_titleName = Locale.t("MENU_32");
		_rightBtnName = Locale.t("LABEL_OK");
		// The team always has five slots, and a null slot becomes -1 in the selection.
		var ids = new int[5];
		for (var i = 0; i < 5; i++) {
			if(Game.runtimeData.user.currentTeam.cards[i] == null)
				ids[i] = -1;
			else
				ids[i] = Game.runtimeData.user.currentTeam.cards[i].cardId;
		}

		Game.runtimeData.selectionGridView = new SelectionGridView(true, 5, false, ids);
		_scrollAreaRect = new Rect(15, 260, 625, 490);

		// Red label shown on cards that would push the team over its size limit.
		overCost_Text = Common.ColorText(Locale.t("LABEL_141"), new Color(1f,0.2f,0.2f,1f));
	}
	
	public override void WillEnter() {
		var _sizeBar = Instantiate(Core.globalPrefab.MenuTitleBarSize) as GameObject;
		_sizeBar.transform.parent = titleBar.transform;
		_sizeBar.transform.localPosition = new Vector3(-250, -85, -30);
		_titleSize = _sizeBar.GetComponent<MenuTitleBarSize>();
		// _titleSize must be assigned before refreshTeamSize, which writes to it.
		refreshTeamSize();

		base.WillEnter();
	}

	/// <summary>
	/// Adds the size of each selected card with an id above 0. For example, with selected sizes 10
	/// and 12 and teamSize 40, the bar shows "22/40". _InitItemState reads the totalCost kept here,
	/// so this must run before restyling.
	/// </summary>
	void refreshTeamSize() {
		totalCost = 0;
		for(int i = 0; i < Game.runtimeData.selectionGridView.selectedIds.Length; i++) {
			if(Game.runtimeData.selectionGridView.selectedIds[i] > 0) {
				totalCost += 
					Game.runtimeData.user.inventory.GetCard(Game.runtimeData.selectionGridView.selectedIds[i]).size;
			}
		}
		
		_titleSize.Setup(totalCost + "/" + Game.runtimeData.user.teamSize, "teamIcon");
	}

	public override bool ShouldExitScene ()
	{
		ViewController.isSwitchTab = false;
		// Any exit that does not come through OK or Back discards the edits by resetting the team.
		if(!_expectedBack) {
			Game.runtimeData.user.ResetTeam();
		}
		return base.ShouldExitScene ();
	}

	protected override List<DataCardIcon> _CreateDataCardList () {
		var cards = new List<DataCardIcon>();
		titleBar.SetButtonTitle(Common.GetSortingTypeName(_sortType));
		// Sorts the inventory in place first, so the filtered enumeration comes back in the chosen
		// order.
		Game.SortInventory(_sortType, SortCardsFor.SET_TEAM);
		foreach(var card in Game.GetFilteredInventory()) {
			cards.Add(new DataCardIcon(card));
		}
		return cards;
	}

	public override void OnItemInit(DataCardIcon data, GridViewDataCardIcon prefab) {
		base.OnItemInit(data, prefab);

		_InitItemState(data, prefab);
	}
	string overCost_Text = string.Empty;
	int totalCost;
	/// <summary>
	/// Cards already picked show "L" for slot 0 and a 1-based number otherwise, and stay selectable
	/// so they can be removed. An unpicked card is blocked when teamSize - totalCost - size &lt; 0,
	/// for example 40 - 35 - 8 = -3, or when all slots are full. Items that are not inventory cards
	/// stay enabled and selectable.
	/// </summary>
	void _InitItemState(DataCardIcon data, GridViewDataCardIcon prefab){
		prefab.enable = true;
		prefab.canSelect = true;
		if(data.type == DataCardIcon.Type.INVENTORY_CARD) {
			if(Game.runtimeData.selectionGridView.selectedIds.Contains(data.card.cardId)) {
				prefab.addOn.midText_TC.gameObject.SetActive(false);
				var index = Common.GetIndexOf(Game.runtimeData.selectionGridView.selectedIds, data.card.cardId);
				prefab.addOn.selected_GO.SetActive(true);
				prefab.addOn.topText_TC.gameObject.SetActive(true);
				prefab.addOn.topText_TC.Text = index == 0 ? "L" : "" + (index + 1);
				prefab.Dim(true);
				prefab.canSelect = true;
			}else{
				if(Game.runtimeData.user.teamSize - totalCost - data.card.size < 0) {
					prefab.addOn.midText_TC.gameObject.SetActive(true);
					prefab.addOn.midText_TC.Text = overCost_Text;
					prefab.addOn.selected_GO.SetActive(false);
					prefab.addOn.topText_TC.gameObject.SetActive(false);
					prefab.Transparent(true);
					prefab.canSelect = false;
				}else if(Game.runtimeData.selectionGridView.isSelectedAll) {
					prefab.addOn.midText_TC.gameObject.SetActive(false);
					prefab.addOn.selected_GO.SetActive(false);
					prefab.addOn.topText_TC.gameObject.SetActive(false);
					prefab.Transparent(true);
					prefab.canSelect = false;
				}else{
					prefab.addOn.midText_TC.gameObject.SetActive(false);
					prefab.addOn.selected_GO.SetActive(false);
					prefab.addOn.topText_TC.gameObject.SetActive(false);
					prefab.Dim(false);
					prefab.canSelect = true;
				}
			}
		}
	}

	protected override void _MultiSelected (DataCardIcon data, GridViewDataCardIcon prefab) {
		switch(data.type) {
		case DataCardIcon.Type.INVENTORY_CARD:
			// Recomputes the total first, so the blocked-or-allowed check and the restyle use the
			// new selection.
			refreshTeamSize();
			// A tap on a blocked card opens its detail popup instead.
			if(prefab.canSelect == false) {
				CardViewController.PopUp(data.card, prefab, () => {});
				return;
			}

			var allItems = gridPrefab.GetAvailableItems();
			foreach(var item in allItems) {
				var data2 = (DataCardIcon)item.Key;
				var prefab2 = (GridViewDataCardIcon)item.Value;
				_InitItemState(data2, prefab2);
			}
			break;
		}
	}

	public override void RightPressed (){
		// Set before the switch, so ShouldExitScene keeps the edited team instead of resetting it.
		_expectedBack = true;
		Game.runtimeData.teamChanged = true;
		for(int i=0;i<Game.runtimeData.selectionGridView.selectedIds.Length;i++){
			// Slots are copied by index. A negative id empties the slot.
			if(Game.runtimeData.selectionGridView.selectedIds[i]>=0){
				Game.runtimeData.user.currentTeam.cards[i] = Game.runtimeData.user.inventory.GetCard(Game.runtimeData.selectionGridView.selectedIds[i]);
			}else{
				Game.runtimeData.user.currentTeam.cards[i] = null;
			}
		}

		ViewController.SwitchView(ViewIndex.TEAM_TAB_TEAM);
		base.RightPressed();
	}

	protected override void _SingleSelected (DataCardIcon data, GridViewDataCardIcon prefab) {
	}

	public override void BackPressed(){
		_expectedBack = true;
		AudioController.sfx.Play(SfxId.BACK_PRESS);
		ViewController.SwitchView(ViewIndex.TEAM_TAB_TEAM);
	}
}

public class TeamTabButton_Prefab : MonoBehaviour{
	public int index;
}
