/*
 * Shows the cards from a lucky draw as face-down rarity icons, then reveals them one at a time
 * when the player taps, and finally offers OK and, in some cases, share buttons. ShouldEnterScene
 * picks the title, the heading and which buttons exist from the runtime draw state, and builds the
 * card grid. It skips this view entirely when only one card was drawn. Once the enter animation
 * finishes, OnEnterDidFinish arms the first tap, and _ShowNextCard then walks the cards with a
 * cursor until all are shown. The share dialog and the extra-card dialog hang off the left and
 * right buttons.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shop_ drawCardsResult_view.
/// </summary>
public class Shop_DrawCardsResult_View : View
{
    /// <summary>
    /// Set only by OnEnterDidFinish and cleared by its own delegate, so taps do nothing before the
    /// enter animation ends and start the reveal at most once.
    /// </summary>
    private Action _nextAction;
	public Button touchDectection;
	public tk2dSlicedSprite cardContainerBackGround_9Sprite;
	public ContainerObject cardsContainer;
	public Transform cardsContainer_T;
	
	/// <summary>
	/// One entry per drawn card, in draw order, filled by _CreateCards and read by _ShowNextCard
	/// through showCardCursor.
	/// </summary>
	private List<CardStore> _cardStores;
	public ContainerObject headingContainer;
	public TextContent heading_TC;
    
    /// <summary>
    /// Index of the next card to reveal, reset to 0 in OnEnterDidFinish; when it reaches
    /// _cardStores.Count the reveal is finished.
    /// </summary>
    private int showCardCursor;
    
	public override void Setup(View.ViewData data = null)
	{
		base.Setup(data);
    }
    
	public override bool ShouldEnterScene()
	{
		_rightBtnName = Locale.t("LABEL_OK"); 
		_leftBtnName = Locale.t("LABEL_TC_101"); // share

        // The share button is removed for guests, when the social feed is off, or under the
        // ten-draw share ban; the FRIEND and MATERIAL cases and reward results also remove it.
        if (Game.runtimeData.IsGuestMode() ||
            !Game.Config.socialFeedOn ||
            Game.runtimeData.appleBanned.IsBanned(Game.RuntimeData.AplleBannedType.AllTenDrawShare))
        {
            menuBtn_L = null;
        }
        
        switch(Game.runtimeData.luckyDrawType)
        {
            case Game.RuntimeData.LuckyDrawType.DIAMOND:
            {
                _titleName = Locale.t("LABEL_TC_38"); // 抽卡結果
                heading_TC.Text = Locale.t("LABEL_TC_39", "@num", Game.runtimeData.user.diamond);
                
                break;
            }
            case Game.RuntimeData.LuckyDrawType.FRIEND:
            {
                _titleName = Locale.t("MENU_13_1"); // 朋友召喚結果
        		menuBtn_L = null;
                heading_TC.Text = Locale.t("DIALOG_14_1", "@num", Game.runtimeData.user.friendPoint); // 現有的友情點數是 @num 點。
                
                break;
            }
            case Game.RuntimeData.LuckyDrawType.MATERIAL:
            {
                _titleName = Locale.t("LABEL_TC_188"); // 素材召喚結果
        		menuBtn_L = null;
                heading_TC.Text = Locale.t("LABEL_TC_39", "@num", Game.runtimeData.user.diamond);
                
                break;
            }
        }

        // ForceOut puts both containers in their hidden state before OnEnter animates them in.
        headingContainer.ForceOut();
	    cardsContainer.ForceOut();

        // 如果是蛋孵化
        if (Game.runtimeData.isRewardResult)
        {
            menuBtn_L = null;                               // 無分享
            Game.runtimeData.isRewardResult = false;        // 取消獎勵蛋
            _titleName = Locale.t("LABEL_178");             // 蛋孵化成功
            headingContainer.SetActive(false);              // 隱藏提示說明
        }

        // If only one card got
        if (Game.runtimeData.lastLuckyDrawCards.Count == 1)
        {
            Destroy(cardsContainer.gameObject);
            cardsContainer = null;
            
            ViewController.SwitchView(delegate {
                ViewController.waiting = false;
                CardViewController.CardGet(Game.runtimeData.lastLuckyDrawCards[0], delegate {
                    ViewController.SwitchView(Game.runtimeData.afterLuckyDrawView);
                });
            });
            
            return false;
        }
        else
        {
            MenuLayer.EnableMenuBackground();
            _CreateCards();
            // The tap handler only forwards to _nextAction, so it has no effect until
            // OnEnterDidFinish sets that action.
            touchDectection.onTap += _Next;
            return base.ShouldEnterScene();
        }
	}
	
    private void _Next()
    {
        if( _nextAction != null)
        {
            _nextAction();
        }
    }
    
	public override float OnEnter()
	{
        // 設置成新卡抽結果BGM
        AudioController.bgm.FadeIn();   
        
        titleBar.OnEnter ();
		backBtn.OnEnter ();
		headingContainer.OnEnter ();
		// The enter duration this view reports is whatever the cards container returns.
		return cardsContainer.OnEnter (0.025f, 0f, 0f, 0f);
	}
    
	public override float OnExit()
	{
	    // A null container means the single-card path already left without entering, so there is
	    // nothing to animate out and base.OnExit is not called.
	    if( cardsContainer == null)
        {
            return 0;
        }
        
		base.OnExit();
		headingContainer.OnExit ();
		return cardsContainer.OnExit (0.025f, 0f, 0f, 0f);
	}

	public override void OnEnterDidFinish ()
	{
		base.OnEnterDidFinish ();
        
        showCardCursor = 0;
        // The delegate clears itself before starting the coroutine, so a second tap cannot start
        // another reveal chain beside the first.
        _nextAction = delegate{
            _nextAction = null;
            StartCoroutine(_ShowNextCard());
        };
	}
    
    /// <summary>
    /// Reveals one card and then starts itself again, so the cards are shown in order with no loop.
    /// A new card waits 0.25 s and plays a spark, then opens the detail screen, and the chain moves
    /// on only after that screen's callback. Any other card swaps straight to its face, shines,
    /// plays a sound, and waits 0.5 s.
    /// </summary>
    private IEnumerator _ShowNextCard()
    {
        if( showCardCursor < _cardStores.Count )
        {
            CardStore cardStore = _cardStores[ showCardCursor ];
            showCardCursor += 1;
            
            // 播放特效
            if( cardStore.isNew )
            {
                yield return new WaitForSeconds(0.25f);
                
                cardStore.menuIcon.playSparkAnimation(delegate{
                    AudioController.bgm.FadeOut();  // 暫時關掉BGM
                    
                    // 顯示卡片詳細資料
                    Game.runtimeData.isNewCard = true;
                        CardViewController.CardGet(
                            cardStore.card,
                            cardStore.cardIcon,
                            delegate
                            {
                                // The menu icon is swapped for the card face only after the detail
                                // screen closes, so the face is hidden while the details show.
                                cardStore.menuIcon.gameObject.SetActive(false);
                                cardStore.cardIcon.gameObject.SetActive(true);
                                StartCoroutine(_ShowNextCard());
                            });
                });
            }
            else
            {
                cardStore.menuIcon.gameObject.SetActive(false);
                cardStore.cardIcon.gameObject.SetActive(true);
                cardStore.cardIcon.PlayAnimationShinningFast();
                AudioController.sfx.Play(TOS.SfxId.CARD_CHANGE);
                yield return new WaitForSeconds(0.5f);
                StartCoroutine(_ShowNextCard());            
            }
        }
        else
        {
            // After the last card, tapping is turned off and the right button appears. The left
            // share button appears only for diamond draws, and only if ShouldEnterScene kept it.
            touchDectection.gameObject.SetActive(false);
            menuBtn_R.OnEnter();
            
            // Show share button at left if lucky draw by diamond
            if( Game.runtimeData.luckyDrawType == Game.RuntimeData.LuckyDrawType.DIAMOND &&
                menuBtn_L != null)
                menuBtn_L.OnEnter();
        }
    }

    // 點擊分享按鈕會彈出選擇選項視窗
    private void _ShowIMShareDialog()
    {
        // 1 create dialog data
        DialogBuilder db = new DialogBuilder();
        string dialogMessage = String.Empty;
        string regType = Game.runtimeData.registrationType;
        TencentManager.ShareType shareType = TencentManager.ShareType.TC_SHARE_TYPE_NONE;
        // The install state is read once, when the dialog is built. Every button checks this
        // stored value, and sharing goes ahead only when it is 0.
        int getInstallState = TencentManager.isTCApplicationInstall(regType);
        
        Debug.Log("IM getInstallState: " + getInstallState);
        Watchdog.Log("IM getInstallState: " + getInstallState);
        
        // 1-1 Check the Login Type
        switch (regType)
        {
            // 1-2-1 For QQ login account
            case "qq":
                dialogMessage = Locale.t("LABEL_TC_163");	// message
                db.SetMessage(dialogMessage);
                db.SetTitle(Locale.t("DIALOG_274"));

                // [divider]
                db.AddButton(Locale.t("LABEL_TC_101"), delegate
                {
                    // For "qq" accounts, sharing also needs the game not to be running in the QQ
                    // web view. When that fails, OK on the notice reopens the original dialog.
                    if (getInstallState == 0 && !TencentManager.IsQQWebView)
                    {
                        shareType = TencentManager.ShareType.TC_NORMAL_SHARE;
                        _CreateIMSharePage(shareType, dialogMessage);
                    }
                    else
                    {
                        DialogBuilder db1 = new DialogBuilder();
                        db1.SetTitle(Locale.t("LABEL_TC_231"));		// [PH] title: 你的手機無安裝應用程式
                        db1.AddButton(Locale.t("LABEL_OK"), delegate
                        {
                            db.Show();
                        });

                        db1.Show();
                    }

                }, false);	// divider btn
                
                

                // [QQ share button]
                db.AddButton(Locale.t("LABEL_TC_68"), delegate
                {
                    if (getInstallState == 0 && !TencentManager.IsQQWebView)
                    {
                        // Friend-zone sharing sets blockButton before the share page opens; the
                        // Cancel button is what clears it again.
                        TencentManager.blockButton = true;
                        shareType = TencentManager.ShareType.TC_FRIEND_ZONE_SHARE;
                        _CreateIMSharePage(shareType, dialogMessage);
                    }
                    else
                    {
                        DialogBuilder db1 = new DialogBuilder();
                        db1.SetTitle(Locale.t("LABEL_TC_231"));		// you cant share

                        db1.AddButton(Locale.t("LABEL_OK"), delegate
                        {
                            db.Show();
                        });

                        db1.Show();
                    }
                }, false, true, 500, false, 0, false, true);		// qq share zone btn
		        break;

		    // 1-2-2 For WeChat login account
            case "wechat":
                dialogMessage = Locale.t("LABEL_TC_156");	//"微信分享挑战调查。";
                db.SetMessage(dialogMessage);
                db.SetTitle(Locale.t("LABEL_TC_31"));		//微信分享挑战调查。

                db.AddButton(Locale.t("LABEL_TC_69"), delegate
                {
                    // For "wechat" accounts, the notice's OK does nothing, so the share dialog is
                    // not reopened, unlike in the qq branch.
                    if (getInstallState == 0)
                    {
                        shareType = TencentManager.ShareType.TC_NORMAL_SHARE;
                        _CreateIMSharePage(shareType, dialogMessage);
                    }
                    else
                    {
                        DialogBuilder db1 = new DialogBuilder();
                        db1.SetTitle(Locale.t("LABEL_TC_51"));
                        db1.AddButton(Locale.t("LABEL_OK"), delegate{});

                        db1.Show();
                    }
                }, false);	// divider btn

                db.AddButton(Locale.t("LABEL_TC_67"), delegate {

                    if (getInstallState == 0)
                    {
                        TencentManager.blockButton = true;
                        shareType = TencentManager.ShareType.TC_FRIEND_ZONE_SHARE;
                        _CreateIMSharePage(shareType, dialogMessage);
                    }
                    else
                    {
                        DialogBuilder db1 = new DialogBuilder();
                        db1.SetTitle(Locale.t("LABEL_TC_51"));
                        db1.AddButton(Locale.t("LABEL_OK"), delegate{});

                        db1.Show();
                    }
                }, false, true, 500, false, 0, false, true);		// wechat
                break;
        }

        // Cancel is always added last. When the registration type is neither "qq" nor "wechat", it
        // is the only button and the message stays empty.
        db.AddButton(Locale.t("LABEL_CANCEL"), delegate
        {
            TencentManager.blockButton = false;

            // Clearing the three callbacks drops any share result handlers left over from an
            // earlier share.
            TencentManager.successAction = null;
            TencentManager.failAction = null;
            TencentManager.cancelAction = null;
        }, false, true, 500, false, 0, false, false);
        
        // 2 show dialog
        db.Show();
    }    
    
    /// <summary>
    /// Creates the IM share page. [Tencent]
    /// </summary>
    /// <param name="shareType">IM share type.</param>
    private void _CreateIMSharePage(TencentManager.ShareType shareType, string dialogMessage)
    {
        // Loads a screen laying out all of lastLuckyDrawCards, whose back callback hides it. Once
        // the screen is shown, a screenshot is shared with the chosen type and message, and the
        // screen is hidden when the share returns.
        LuckyDrawTen_Prefab luckDrawTen = ResourcesManager.PrefabLoader.Load<LuckyDrawTen_Prefab>(
            ResourcesManager.PrefabLoader.ID.LuckyDrawTen_Prefab, null);

        luckDrawTen.Setup(Game.runtimeData.lastLuckyDrawCards, delegate
        {
            Debug.Log("Lucky draw screen shot: BACK");
            luckDrawTen.Hide();
        });

        luckDrawTen.Show(delegate {
            Game.TencentShareScreenShot(delegate {
                luckDrawTen.Hide();
            }, shareType, dialogMessage);
        });
    }
    
	public override void LeftPressed()
	{
		AudioController.sfx.Play( TOS.SfxId.MENUOPTION_CLICK );

        _ShowIMShareDialog();
	}

	public override void RightPressed()
	{
		AudioController.sfx.Play( TOS.SfxId.MENUOPTION_CLICK );

        // An extra card from the draw is offered before leaving. Accepting it replaces
        // lastLuckyDrawCards with that single card and clears the extra slot, so the dialog does
        // not appear twice. The draw is then relabelled as DIAMOND and the DRAWCARD_FRIEND_DRAW
        // view is opened.
        if (Game.runtimeData.lastLuckyDrawExtraCard != null)
        {
            MenuLayer.OnEnterUI();
            ViewController.SwitchView(delegate {
                DialogBuilder db = new DialogBuilder();
                db.AddSubView(MenuIcon.Create(MenuIcon.IconType.REWARD_CARDS, null, false).gameObject);
                db.SetMessage(Locale.t("LABEL_180"));   // 鞠躬時得到額外的卡
                db.AddButton(Locale.t("LABEL_OK"), delegate
                {
                    Game.runtimeData.lastLuckyDrawCards.Clear();
                    Game.runtimeData.lastLuckyDrawCards.Add(Game.runtimeData.lastLuckyDrawExtraCard);
                    Game.runtimeData.lastLuckyDrawExtraCard = null;
                    // storedCollectedMonstersId already holds every monster from this draw, added
                    // by _CreateCards. The extra card therefore counts as new only if it differs
                    // from all of them and from the earlier collection.
                    Game.runtimeData.isNewCard = !Game.runtimeData.storedCollectedMonstersId.Contains (Game.runtimeData.lastLuckyDrawCards[0].monsterId);
                    Game.runtimeData.luckyDrawType = Game.RuntimeData.LuckyDrawType.DIAMOND;
                    ViewController.SwitchView(ViewIndex.DRAWCARD_FRIEND_DRAW);
                });
                db.Show();
            });
        }
        else
        {
            ViewController.SwitchView(Game.runtimeData.afterLuckyDrawView);
        }
	}

	public override void BackPressed()
	{
		Watchdog.Log( "Shop_DrawCardResult_View::backPressed" );
		base.BackPressed();
        
        AudioController.sfx.Play( TOS.SfxId.BACK_PRESS );
		ViewController.SwitchView(Game.runtimeData.afterLuckyDrawView);
	}

	/// <summary>
	/// Builds a CardStore per drawn card and lays them out on a grid five cards wide, inside
	/// cardsContainer_T. Each card's new flag is computed before its id is added to the collected
	/// set, so when one draw holds two copies of an uncollected monster, only the first copy is
	/// new.
	/// </summary>
	private void _CreateCards()
	{
		_cardStores = new List<CardStore>();

		Vector3 position = new Vector3(30, -30f, -10f);
		foreach (Card card in Game.runtimeData.lastLuckyDrawCards)
		{
            bool isNew = !Game.runtimeData.storedCollectedMonstersId.Contains (card.monsterId);
			Game.runtimeData.storedCollectedMonstersId.Add(card.monsterId);
			CardStore cardStore = new CardStore(card, isNew);
			_cardStores.Add(cardStore);
            
            cardStore.menuIcon.transform.parent = cardsContainer_T;
            cardStore.menuIcon.transform.localPosition = position;
            cardStore.menuIcon.transform.localScale = Vector3.one;
			
			cardStore.cardIcon.transform.parent = cardsContainer_T;
			cardStore.cardIcon.transform.localPosition = position;
			cardStore.cardIcon.transform.localScale = Vector3.one;

			// Rows hold five cards. For example, cards 1 to 5 sit at x = 30, 150, 270, 390, 510
			// and y = -30; after the fifth card, x resets to 30 and y drops to -160 for card 6.
			if (_cardStores.Count % 5 == 0)
			{
				position.x = 30;
				position.y -= 130;
			}
			else
				position.x += 120;
		}

		// The background is 145 units tall for one row; any count above five gets 265, the height
		// for two rows.
		if (_cardStores.Count > 5)
		{
			cardContainerBackGround_9Sprite.dimensions = new Vector2(580, 265);
		}
		else
		{
			cardContainerBackGround_9Sprite.dimensions = new Vector2(580, 145);
		}
	}

	/// <summary>
	/// Pairs a drawn card with a face-down icon chosen by rarity, with any other rarity falling
	/// back to CARD_NORMAL, and with a face-up card icon that starts inactive. Both icons start at
	/// the local origin until _CreateCards re-parents and places them.
	/// </summary>
	public class CardStore
	{
		public Card card;
		public readonly MenuIcon menuIcon;
		public readonly CardIcon cardIcon;
		public readonly bool isNew;

		public CardStore(Card card, bool isNew)
		{
            this.isNew = isNew;
            
			this.card = card;
			// card
			cardIcon = CardIcon.Create(card, null);
			if (card.rare == Monster.RareType.BRONZE)
				menuIcon = MenuIcon.Create(MenuIcon.IconType.CARD_BRONZE, null, false);
			else if (card.rare == Monster.RareType.SILVER)
				menuIcon = MenuIcon.Create(MenuIcon.IconType.CARD_SILVER, null, false);
			else if (card.rare == Monster.RareType.GOLD)
				menuIcon = MenuIcon.Create(MenuIcon.IconType.CARD_GOLD, null, false);
			else if (card.rare == Monster.RareType.PLATINUM)
				menuIcon = MenuIcon.Create(MenuIcon.IconType.CARD_PLATINUM, null, false);
			else
				menuIcon = MenuIcon.Create(MenuIcon.IconType.CARD_NORMAL, null, false);
			
			menuIcon.isNew = isNew;
            menuIcon.transform.localPosition = Vector3.zero;
            cardIcon.transform.localPosition = Vector3.zero;
            cardIcon.gameObject.SetActive(false);
		}
	}
}
