/*
 * Lists the diamond purchase options and confirms each purchase in a dialog. `WillEnter` rebuilds
 * the list from `Game.runtimeData.purchaseOptions` and restores the last scroll position from a
 * static field. Tapping an item plays a sound and opens `_BuyDiamond`, and confirming that dialog
 * switches to an empty view before `Payment.Pay` runs. Both a completed purchase and the back
 * button go through `Game.runtimeData.diamondRequire.Back`, so a `DiamondRequire` must exist
 * before this view is used.
 */
using System.Linq;
using UnityEngine;
using TOS;

public class Shop_Diamond_Menu_View : ListView {
    private ListViewAdapter adapter = new ListViewAdapter();

    public Shop_Diamond_Menu_View() : base() {}
    #region Item selection
    /// <summary>
    /// Static so the scroll position outlives each view instance. `ResetStoredPosition` sends the
    /// next list back to the top.
    /// </summary>
    private static float _storedPosition = 0f;

    public static void ResetStoredPosition() {
        _storedPosition = 0f;
    }
    #endregion

    #region View
    public override void Setup(ViewData data = null) {
        base.Setup(data);
        _titleName = Locale.t("MENU_5");
    }

    public override void SetupTitleBar() {
        base.SetupTitleBar();
    }
    #endregion

    #region ViewControll
    public override float OnEnter() {
        return base.OnEnter();
    }

    public override void WillEnter() {
        // Rebuilt on every entry, so the rows follow the current `purchaseOptions`, in the order
        // of the dictionary's `Values`.
        adapter = new ListViewAdapter();
        Game.runtimeData.purchaseOptions.Values.ToList().ForEach(
            (purchaseOption) => {
                adapter.Add(purchaseOption, () => {
                    AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
                    _BuyDiamond(purchaseOption);
                }
                );
            }
        );
        // The list reports each scroll position here, and `Setup` below reads the saved value to
        // restore it.
        listPrefab = ListPrefab.Create(transform, (position) => {
            _storedPosition = position;
        });
        listPrefab.Setup(adapter, Core.globalPrefab.ScrollMenuOptionBuyDiamond, _storedPosition);
        base.WillEnter();
    }

    public override void OnEnterDidFinish() {
        base.OnEnterDidFinish();
    }
    #endregion

    #region Link to Payment
    private void _BuyDiamond(PurchaseOption option) {
        DialogBuilder dialogBuy = new DialogBuilder();
        int diamondsInOption = option.diamonds;
        if(diamondsInOption > 0) {
            if (option.bonus > 0) {
                dialogBuy.AlignCenter = true;
                dialogBuy.fontScale_title = 1.0f;
                dialogBuy.SetTitle(Locale.t("LABEL_TC_133", "@num1", diamondsInOption, "@num2", diamondsInOption + option.bonus));
                dialogBuy.SetMessage(Locale.t("LABEL_TC_134"));
            } else {
                dialogBuy.SetTitle(Locale.t("DIALOG_23", "@num", diamondsInOption));
            }
        } else {
            bool bonus_activate = false;
            string dialogMsg    = string.Empty;
            var _list = Game.runtimeData.purchaseOptions.Values.ToList();
            for (int i = 0; i < _list.Count; i++) {
                // Each pair of neighbouring options that both have a bonus adds one line. The
                // range runs from this option's diamonds to one below the next option's, so 60 and
                // 300 give "60 - 299" with the first option's bonus.
                if (_list[ i     ].bonus > 0 &&
                    i + 1 < _list.Count &&
                    _list[i+1].bonus > 0
                ) {
                    dialogMsg += Locale.t(
                        "LABEL_TC_135",
                        "@num1",
                        _list[i].diamonds + " - " + (_list[i+1].diamonds - 1),
                        "@num2",
                        _list[i].bonus
                    ) + "\n";
                    if (!bonus_activate) {
                        bonus_activate = true;
                    }
                }
            }
            if(_list[_list.Count - 2].bonus > 0) {
                dialogMsg += Locale.t("LABEL_TC_135", "@num1", _list[_list.Count - 2].diamonds + " - " + 1998, "@num2", _list[_list.Count - 2].bonus) + "\n";
                if (!bonus_activate) {
                    bonus_activate = true;
                }
            }
            dialogMsg += Locale.t("LABEL_TC_135", "@num1", "1999 - 4998", "@num2", 420) + "\n";
            // If neither the loop nor the check above added a bonus line, the whole built message,
            // including the fixed line, is replaced by a single text.
            if (bonus_activate) {
                dialogMsg += Locale.t("LABEL_TC_136", "@num1", 4999, "@num2", 1050) + "\n\n" +
                             Locale.t("LABEL_TC_134");
            } else {
                dialogMsg = Locale.t("LABEL_TC_60");
            }
            dialogBuy.lineSpacing_message = 1.0f;
            dialogBuy.AlignCenter = true;
            dialogBuy.SetMessage(dialogMsg);
        }
        // OK hides this view behind an empty view before paying. Success returns through
        // `DiamondRequire.Back`, and failure switches back to this view by its `viewIdentifier`.
        dialogBuy.AddButton(
            Locale.t("LABEL_OK"),
            () => {
                    ViewController.SwitchView(
                        ViewIndex.EMPTY_VIEW,
                        () => {
                            _ExecuteBuyAction(
                                option,
                                Game.runtimeData.diamondRequire.Back,
                                () => {
                                    ViewController.SwitchView(viewIdentifier);
                                }
                            );
                        }
                    );
            }
        );
        dialogBuy.AddButton(
            Locale.t("LABEL_CANCEL"),
            null
        );
        dialogBuy.Show();
    }

    private void _ExecuteBuyAction(PurchaseOption option, System.Action onComplete, System.Action onFail) {
        Payment.Pay(option, onComplete, onFail);
    }
    #endregion

    public override void BackPressed() {
        AudioController.sfx.Play(SfxId.BACK_PRESS);
        // Back leaves through `DiamondRequire.Back`, which destroys the next view and runs the
        // action its creator passed in.
        Game.runtimeData.diamondRequire.Back();
    }

    public override void OnItemTapped(object data, ScrollMenuOption listOption) {
    }

    public override void SetupTutorial()
    {
        var step = TutorialController.currentStep;

        // Only the `PHASE4_LUCKYDRAW_MENU` step advances the tutorial here; any other step leaves
        // it unchanged.
        switch (step) {
            case TutorialController.Step.PHASE4_LUCKYDRAW_MENU:
                TutorialController.Continue();
                break;
        }
    }
}
