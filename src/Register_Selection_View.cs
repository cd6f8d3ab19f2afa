/*
 * Screen where the player picks how to register or log in. `Setup` subscribes to the game's
 * social-auth success and failure events, and `OnExitDidFinish` removes those handlers. On entry,
 * `ShouldEnterScene` may start a connection at once, based on the stored registration type. The
 * build methods stack tappable option rows through `_CreateOption`, using the shared `_yPos`
 * cursor. A successful auth stores the returned credentials, requests a binding key and checks
 * whether it already exists, then ends in patching and login. A failed auth resets to device
 * registration and returns to the landing view.
 */
using System.Collections.Generic;
using UnityEngine;

public class Register_Selection_View : View {
    public TextContent SubTitle;
    public TextContent SubContent;

    public ContainerObject onlyTitleBar;
    public ContainerObject loginsContainer;

    /// <summary>
    /// Y offset for the next option row. It is reset to 0 on entry and lowered by 130 after each
    /// row, so rows stack downward in build order.
    /// </summary>
    private float _yPos;

    public Register_Selection_View() : base() {}

    public override void Setup(ViewData data = null) {
        base.Setup(data);
        Game.InitSocial();
        // Each `Setup` adds one handler per event. The matching removal in `OnExitDidFinish` keeps
        // handlers from piling up across visits.
        Game.getInstance().onSocialAuthSuccess += SocialAuthSuccess;
        Game.getInstance().onSocialAuthFailed += SocialAuthFailed;
        Watchdog.Log("Social event added");
    }

    public override bool ShouldEnterScene() {
        // Reset here so rows built during this visit start again at the top of the container.
        _yPos = 0f;

        SubTitle.gameObject.SetActive(false);
        SubContent.gameObject.SetActive(false);
        // Only "qq", "wechat" and "guest" start a connection here. Any other value, such as
        // "device", enters the view without connecting.
        if (Game.runtimeData.registrationType == "qq") {
            Game.Connect(Game.LoginType.Tencent_QQ);
        }
        else if (Game.runtimeData.registrationType == "wechat") {
            Game.Connect(Game.LoginType.Tencent_WeChat);
        }
        else if (Game.runtimeData.registrationType == "guest") {
            Game.Connect(Game.LoginType.Tencent_GUEST);
        }
        return base.ShouldEnterScene();
    }
    // Enable Device connect button.
    public void _BuildNormalLogin() {
        _CreateOption(
            "MENU_67",
            MenuIcon.IconType.BINDING_NORMAL,
            false,
            _yPos,
            () => {
                Game.Connect(Game.LoginType.Device);
            }
        );
        // Must follow the row's creation: a row placed at 0 leaves `_yPos` at -130 for the next
        // one.
        _yPos -= 130f;
    }
    /// <summary>
    /// Adds one row per enabled config flag, in a fixed order, each 130 below the last. With all
    /// four flags on and no earlier rows, they sit at 0, -130, -260 and -390.
    /// </summary>
    public void _BuildSocialLogin() {
        if (Core.Config.enableEmailConnect) {
            _CreateOption(
                "MENU_106",
                MenuIcon.IconType.BINDING_EMAIL,
                true,
                _yPos,
                () => {
                    ViewController.SwitchView(ViewIndex.REGISTER_EMAIL);
                }
            );
            _yPos -= 130f;
        }
        if (Core.Config.enableFacebookConnect) {
            _CreateOption(
                "MENU_107",
                MenuIcon.IconType.BINDING_FACEBOOK,
                true,
                _yPos,
                () => {
                    // Starts the network wait indicator; `SocialAuthSuccess` and
                    // `SocialAuthFailed` each call `Game.NetworkCompleted` to end it.
                    Game.NetworkWaiting();
                    Game.Connect(Game.LoginType.Facebook);
                }
            );
            _yPos -= 130f;
        }
        if (Core.Config.enableTwitterConnect) {
            _CreateOption(
                "MENU_108",
                MenuIcon.IconType.BINDING_TWITTER,
                true,
                _yPos,
                () => {
                    Game.NetworkWaiting();
                    Game.Connect(Game.LoginType.Twitter);
                }
            );
            _yPos -= 130f;
        }
        if (Core.Config.enableWeiboConnect) {
            _CreateOption(
                "MENU_109",
                MenuIcon.IconType.BINDING_SINA,
                true,
                _yPos,
                () => {
                    Game.Connect(Game.LoginType.Weibo);
                }
            );
            _yPos -= 130f;
        }
        // With no social option enabled, the subtitle and its text stay hidden.
        if (!Core.Config.enableFacebookConnect && !Core.Config.enableTwitterConnect && !Core.Config.enableWeiboConnect && !Core.Config.enableEmailConnect) {
            SubTitle.gameObject.SetActive(false);
            SubContent.gameObject.SetActive(false);
        }
    }

    public override float OnEnter() {
        onlyTitleBar.OnEnter(0, 0);
        loginsContainer.OnEnter();

        return 0.2f;
    }

    public override float OnExit() {
        onlyTitleBar.OnExit(0, 0);
        loginsContainer.OnExit();

        return 0.2f;
    }

    public override void OnExitDidFinish() {
        // Removes the handlers added in `Setup`, so a closed view no longer reacts to auth events.
        Game.getInstance().onSocialAuthSuccess -= SocialAuthSuccess;
        Game.getInstance().onSocialAuthFailed -= SocialAuthFailed;
        Watchdog.Log("Social event cleared");
        base.OnExitDidFinish();
    }

    /// <summary>
    /// A missing key becomes `string.Empty`. For example, a `param` holding only "uid" and "token"
    /// leaves both secret and name empty. The method name is kept as `registrationType`, and later
    /// steps read that field.
    /// </summary>
    private void SocialAuthSuccess(string method, Dictionary<string, string> param) {
        Game.runtimeData.registrationType = method;
        Game.runtimeData.registrationSocialUID    = param.ContainsKey("uid")    ? param["uid"]    : string.Empty;
        Game.runtimeData.registrationSocialToken  = param.ContainsKey("token")  ? param["token"]  : string.Empty;
        Game.runtimeData.registrationSocialSecret = param.ContainsKey("secret") ? param["secret"] : string.Empty;
        Game.runtimeData.registrationSocialName   = param.ContainsKey("name")   ? param["name"]   : string.Empty;
        // The callback runs with the name-input view as target. It ends the network wait, then
        // requests a binding key with the stored uid, token and secret.
        ViewController.SwitchView(
            ViewIndex.REGISTER_NAMEINPUT,
            () => {
                Game.NetworkCompleted();
                Game.RequestBindingKey(
                    Game.runtimeData.registrationType,
                    (uniqueKey) => {
                        Game.CheckExists(
                            uniqueKey,
                            onUniqueKeyExists: () => {
                                // The key already belongs to an account: a preset dialog is shown,
                                // and proceeding logs into that account.
                                PresetDialog.Create.Social_Login_Account_Exists(
                                    proceedAction: () => {
                                        ProceedPatcherAndLoginExistingAccount();
                                    }
                                );
                            },
                            onUniqueKeyNotExists: (userInfo, previuosUniqueKey) => {
                                DialogBuilder dialogConfirmUserLogin = new DialogBuilder();
                                dialogConfirmUserLogin.SetTitle(Locale.t("DIALOG_312"));
                                dialogConfirmUserLogin.SetMessage(Locale.t("DIALOG_313"));
                                if (userInfo != null) {
                                    // The row is created from the shared prefab and placed at the
                                    // origin before it becomes a dialog subview.
                                    ScrollMenuOptionAccountInfo scrollMenuOptionAccountInfo = ((GameObject)Instantiate(Core.globalPrefab.ScrollMenuOptionAccountInfo)).GetComponent<ScrollMenuOptionAccountInfo>();
                                    scrollMenuOptionAccountInfo.transform.position = Vector3.zero;
                                    scrollMenuOptionAccountInfo.Init(new ScrollMenuOptionAccountInfo.Content(
                                        userInfo.uid,
                                        userInfo.name,
                                        userInfo.level,
                                        userInfo.helperCard.monsterId,
                                        Common.getDateTime(userInfo.lastLogin)
                                    ));
                                    dialogConfirmUserLogin.AddSubView(scrollMenuOptionAccountInfo.gameObject);
                                }
                                dialogConfirmUserLogin.AddButton(Locale.t("LABEL_OK"), () => {
                                    // Assigned before `ProceedPatcherAndLoginExistingAccount` is
                                    // called, so the key is already in place when that flow
                                    // starts.
                                    Game.UniqueKey = previuosUniqueKey;
                                    ProceedPatcherAndLoginExistingAccount();
                                });
                                dialogConfirmUserLogin.AddButton(Locale.t("LABEL_CANCEL"), () => {
                                    ViewController.waiting = false;
                                }, false, true, 0f, true, 10);
                                dialogConfirmUserLogin.Show();
                            },
                            onFailed: () => {
                                // On failure only the waiting flag is cleared, and no view change
                                // happens.
                                ViewController.waiting = false;
                            },
                            onCanceled: () => {
                                ViewController.SwitchView(ViewIndex.REGISTER_TYPESELECTION);
                            }
                        );
                    },
                    () => {
                        ViewController.SwitchView(ViewIndex.REGISTER_TYPESELECTION);
                    },
                    () => {
                        DialogBuilder dialogBuilder = new DialogBuilder();
                        dialogBuilder.SetMessage(Locale.t("DIALOG_224"));
                        dialogBuilder.AddButton(Locale.t("LABEL_OK"), () => {
                            ViewController.SwitchView(ViewIndex.REGISTER_EMAIL);
                        });
                        dialogBuilder.Show();
                    },
                    Game.runtimeData.registrationSocialUID,
                    Game.runtimeData.registrationSocialToken,
                    Game.runtimeData.registrationSocialSecret
                );
            }
        );
    }

    /// <summary>
    /// Clears every stored social credential and sets the type back to "device", so a later
    /// registration does not reuse the failed values. The network wait is closed before the error
    /// dialog is shown.
    /// </summary>
    private void SocialAuthFailed() {
        Watchdog.Log("Social Auth Failed");
        Game.runtimeData.registrationType = "device";
        Game.runtimeData.registrationSocialUID = string.Empty;
        Game.runtimeData.registrationSocialToken = string.Empty;
        Game.runtimeData.registrationSocialSecret = string.Empty;
        Game.runtimeData.registrationSocialName = string.Empty;

        Game.NetworkCompleted();
        DialogBuilder dialogBuilder = new DialogBuilder();
        dialogBuilder.SetTitle(Locale.t("DIALOG_63"));
        dialogBuilder.SetMessage(Locale.t("DIALOG_64"));
        dialogBuilder.AddButton(Locale.t("LABEL_OK"), () => {
            // OK installs a standby action that starts registration on the landing view, then
            // switches to that view.
            Landing_TouchScreenToStartView.onStandBy = () => {
                Landing_TouchScreenToStartView.StartWithRegister(() => {});
            };
            ViewController.SwitchView(ViewIndex.LANDING_START);
        });
        dialogBuilder.Show();
    }

    /// <summary>
    /// Instantiates one row from the shared prefab with a localized title, icon and special flag.
    /// It attaches the tap action and parents the row under `loginsContainer` at (0, `yPos`). It
    /// does not change `_yPos`; callers advance it.
    /// </summary>
    private ScrollMenuOptionWithIcon _CreateOption(string titleLabel, MenuIcon.IconType iconType, bool isSpecial, float yPos, System.Action onTap) {
        ScrollMenuOptionWithIcon scrollMenuOptionWithIcon = ((GameObject)Instantiate(Core.globalPrefab.ScrollMenuOptionWithIcon)).GetComponent<ScrollMenuOptionWithIcon>();
        scrollMenuOptionWithIcon.Init(new ScrollMenuOptionWithIcon.Content(
            Locale.t(titleLabel),
            iconType,
            isSpecial
        ));
        // Added first because multicast delegates run in the order they were added, so the click
        // sound plays before the caller's action.
        scrollMenuOptionWithIcon.onTap += () => { AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK); };
        scrollMenuOptionWithIcon.onTap += onTap;
        // The parent is set before `localPosition`, so `yPos` is measured relative to the
        // container.
        scrollMenuOptionWithIcon.transform.parent = loginsContainer.transform;
        scrollMenuOptionWithIcon.transform.localPosition = new Vector3(0f, yPos, 0f);
        return scrollMenuOptionWithIcon;
    }

    /// <summary>
    /// Switches view, and in that switch's callback starts patching. Once patching reports done,
    /// the method gets the login data and calls `Game.Login`. After login succeeds, tutorial mode
    /// goes straight to the menu layer and the world map; otherwise announcements and messages come
    /// first.
    /// </summary>
    private void ProceedPatcherAndLoginExistingAccount() {
        ViewController.SwitchView(
            () => {
                ResourcesManager.PatchManager.Start(() => {
                    var loginData = TencentManager.GetInstance().TC_GetLoginData();
                    Game.Login(
                        () => {
                            if (Game.tutorialMode) {
                                // An exception thrown while switching views in tutorial mode is
                                // logged with its stack trace instead of being thrown further.
                                try {
                                    ViewController.SwitchView(() => {
                                        MenuLayer.OnEnterUI(() => {
                                            ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
                                        });
                                    });
                                } catch (System.Exception e) {
                                    Watchdog.Log("Step not found\n" + e.ToString() + "\n" + e.StackTrace);
                                }
                            } else {
                                Core.ShowAnnouncemnetAndMessage(() => {
                                    MenuLayer.OnEnterUI(() => {
                                        ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
                                    });
                                });
                            }
                        },
                        true,
                        loginData
                    );
                });
                // Called right after `PatchManager.Start` returns, not from its completion
                // callback.
                ResourcesManager.DLCManager.CheckForUpdates();
            }
        );
    }
}
