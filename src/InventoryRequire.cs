using System;

/// <summary>
/// Stops an action that needs inventory space. The player extends the inventory with diamonds (too
/// few diamonds lead to the diamond shop) or goes to sell cards; after an extension or a purchase
/// backAction runs, which retries what was refused.
/// </summary>
public class InventoryRequire {
	Action _backAction;

	public InventoryRequire(Action backAction) {
		_backAction = backAction;
		var dialog = new DialogBuilder();
		dialog.SetTitle(Locale.t("DIALOG_INVENTORY_FULL"));
		dialog.AddButton(Locale.t("MENU_125"), _Extend);
		dialog.AddButton(Locale.t("LABEL_SELL"), () => ViewController.SwitchView(ViewIndex.INVENTORY_SELL));
		dialog.Show();
	}

	void _Extend() {
		Game.ExtendBox(_backAction, () => new DiamondRequire(_backAction), 1, true, TencentManager.GetInstance().TC_GetLoginData());
	}
}
