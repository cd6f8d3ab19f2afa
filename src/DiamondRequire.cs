/*
 * Runs a diamond purchase flow as soon as it is constructed. Depending on config and `skipDialog`,
 * it pays at once, asks first with an OK/Cancel dialog, or shows a payment-not-available dialog.
 * Each branch passes `Back` as its callback, and `Back` destroys the next view before calling the
 * caller's action.
 */
using System;
using UnityEngine;

public class DiamondRequire {
    private Action _backAction;
    private bool _skipDialog;
    private int requireDiamonds;

    public DiamondRequire(Action backAction, bool skipDialog = false) {
        _backAction = backAction;
        _skipDialog = skipDialog;

        // Registered before `Execute` so that `Shop_Diamond_Menu_View`, which calls `Back` through
        // `Game.runtimeData.diamondRequire`, reaches this instance.
        Game.runtimeData.diamondRequire = this;

        Execute();
    }

    private void Execute() {
        if (!Core.Config.disablePurchaseButton) {
            if (_skipDialog) {
                _Pay();
            }
            else {
                DialogBuilder dialogGetMoreDiamonds = new DialogBuilder();
                dialogGetMoreDiamonds.SetTitle(Locale.t("DIALOG_80"));
                dialogGetMoreDiamonds.AddButton(Locale.t("LABEL_OK"), _Pay);
                dialogGetMoreDiamonds.AddButton(Locale.t("LABEL_CANCEL"), Back);
                dialogGetMoreDiamonds.Show();
            }
        }
        else {
            PresetDialog.Create.Payment_Not_Available(Back);
        }
    }

    private void _Pay() {
        Payment.Pay(ViewIndex.SHOP_DIAMOND_MENU, Back, Back);
    }

    public void Back() {
        ViewController.DestoryNextView();
        _backAction();
    }
}
