using System;

/// <summary>
/// Buying diamonds. Paying with a view opens that shop view, where the player picks an option (with
/// no options to sell, a not-available notice runs onFail). Paying with a PurchaseOption buys it
/// through the Tencent SDK: a paid purchase refreshes the sign-in with STATE_CREATE_ORDER, and
/// TencentManager then places the order with the server (Game.Purchase), which runs onSuccess; an
/// unpaid one shows a notice and runs onFail.
/// </summary>
public class Payment
{
	public static void Pay(object item, Action onSuccess, Action onFail)
	{
		PurchaseOption option = item as PurchaseOption;
		if (option == null) {
			if (Game.runtimeData.purchaseOptions.Count == 0) PresetDialog.Create.Payment_Not_Available(onFail);
			else ViewController.SwitchView((ViewIndex)item);
			return;
		}
		TencentManager.GetInstance(); // the SDK answers on its object
		TencentManager.option = option;
		TencentManager.successAction = onSuccess;
		TencentManager.cancelAction = onFail;
		TencentManager.failAction = code => onFail();
		TencentManager.TC_ResetIAPEvent();
		TencentManager.TC_PurchaseSuccessEvent += purchase => TencentManager.GetInstance().TC_RefreshToken(Game.runtimeData.registrationType, TencentManager.STATE_CREATE_ORDER);
		TencentManager.TC_PurchaseFailEvent += code => {
			// No order follows, so the pending continuations are dropped.
			TencentManager.option = null;
			TencentManager.successAction = TencentManager.cancelAction = null;
			TencentManager.failAction = null;
			DialogBuilder dialog = new DialogBuilder();
			dialog.SetMessage(Locale.t("DIALOG_PAYMENT_FAILED"));
			dialog.AddButton(Locale.t("LABEL_OK"), onFail);
			dialog.Show();
		};
		TencentManager.TC_Purchase(option.diamonds, Game.runtimeData.user.level, Game.runtimeData.registrationType, TencentManager.STATE_PURCHASE);
	}
}
