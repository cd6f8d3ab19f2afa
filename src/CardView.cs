/*
 * Shows one card as a full-screen popup and runs its enter and exit animations. Setup binds the
 * card to the frame and monster views and wires the hint button. One of PopUp, CardGet or
 * Evolution then animates the center transform in, calls flow.Prompt and later flow.Prompted, and
 * finally arms the tap catcher. A tap, or the back key routed to the same handler, runs PopDown,
 * which calls flow.Dismiss, shrinks the card toward a target point, then calls flow.Dismissed and
 * destroys the view. The card field, the flow and shouldShowShareDialog are shared between these
 * steps.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TOS;

public class CardView : iMonoBehaviour
{
	public CardView_CardFrame cardFrame;
	public Transform center;
	public Transform container;
	public CardView_CardMonster cardMonster;
	public tk2dSprite foregroundBlock_Sprite;
	public Material[] effectParticleMaterials;

	
	private Card _card;
    /// <summary>
    /// Built with false so that creating this placeholder does not turn touch input off; PopUp,
    /// CardGet and Evolution replace it with the caller's flow.
    /// </summary>
    public CardViewController.Flow flow = new CardViewController.Flow(false);

	/// <summary>
	/// Point the card shrinks to when CardGet or Evolution end; CardGet(startCenter, ...)
	/// overwrites it with the caller's position.
	/// </summary>
	private Vector3 invertoryButtonCenter = new Vector3(170f,-900f,0f);
    
	public Button tapDetection;
	public Button story_Btn;
	public Button hint_Btn;
    public GameObject QZonePreFab;
	public CharacterStoryPanel characterStoryPanel;
    public SimplePopUpDialog simpleDialog;

    public Transform vipExclusiveTransform;
    private Icon vipExclusiveIcon;


	/// <summary>
	/// Leaves the whole view inactive; it only becomes visible once PopUp, CardGet or Evolution
	/// activates it. Must run before those, as they read _card.
	/// </summary>
	public void Setup( Card card )
	{
		gameObject.SetActive( false );
		cardMonster.SetActive( false );

		_card = card;
		cardFrame.Setup( _card );
		cardMonster.Setup( _card );
		
		ShowEffect( false );
        if (QZonePreFab != null)
        {
            QZonePreFab.SetActive(false);
        }
		story_Btn.SetActive( false );


        Monster m = new Monster(card.monsterId);
        if (m != null)
        {
            switch (m.platformOnlyType)
            {
                case PLATFORM_ONLY_TYPE.PLATFORM_ONLY_VIP:
                    // Only the VIP-only platform type gets an icon; it is created at
                    // vipExclusiveTransform and then reparented to the frame so it moves and
                    // scales with it.
                    vipExclusiveIcon = Icon.Create(vipExclusiveTransform, IconIndex.ICON_VIP_EXCLUSIVE, IconAnchor.MiddleCenter).SetCameraScale(false).SetScale(0.75f);
                    vipExclusiveIcon.transform.parent = cardFrame.transform;
                    break;
                default:
                    break;
            }
        }

		
		// Outside tutorial mode, suggested teams take precedence over the appear floor text; with
		// neither, or in tutorial mode, the hint button is hidden.
		if ( !Game.tutorialMode && card.suggestTeamData.Count > 0 )
		{
			hint_Btn.gameObject.SetActive( true );
			hint_Btn.onTap = () => 
			{
				AudioController.sfx.Play( SfxId.MENUOPTION_CLICK );
                                       
				// A new dialog is loaded on each tap and stored in simpleDialog, then cast back to
				// reach the Show overload that takes an object list.
				simpleDialog = ResourcesManager.PrefabLoader.Load<SimplePopUpDialog_WithObject>( ResourcesManager.PrefabLoader.ID.SimplePopUpDialog_WithObject_Prefab );
				SimplePopUpDialog_WithObject simpleDialogObjectVersion = (SimplePopUpDialog_WithObject)simpleDialog;
				List<GameObject> objList = new List<GameObject>();				
                // Teams are numbered from 1 in list order; i++ passes the current value, so three
                // teams get labels with 1, 2 and 3.
                int i = 1;
                foreach (var s in card.suggestTeamData)
                {
                    SuggestTeam_Prefab prefab = ResourcesManager.PrefabLoader.Load<SuggestTeam_Prefab>(ResourcesManager.PrefabLoader.ID.SuggestTeam_Prefab);
                    prefab.Setup(Locale.t("LABEL_TC_200", "@num", i++), s.monsterIntro, s.teamId);
                
                    objList.Add(prefab.gameObject);
                }
				
				// The footer row is appended after all team rows, and only when footer text
				// exists.
				if (!string.IsNullOrEmpty(card.footerDescription))
				{
					SuggestTeamDesc_Prefab prefab = ResourcesManager.PrefabLoader.Load<SuggestTeamDesc_Prefab>(ResourcesManager.PrefabLoader.ID.SuggestTeamDesc_Prefab);
					prefab.Setup(card.footerDescription);
				
					objList.Add(prefab.gameObject);
				}

                simpleDialogObjectVersion.Show(Locale.t("LABEL_TC_199"), card.appearFloor, objList, center);
            };
		}
		else if( !Game.tutorialMode && !string.IsNullOrEmpty( card.appearFloor ) )
		{
			hint_Btn.gameObject.SetActive( true );
			hint_Btn.onTap = () =>
			{
				AudioController.sfx.Play( SfxId.MENUOPTION_CLICK );
				simpleDialog = ResourcesManager.PrefabLoader.Load<SimplePopUpDialog>( ResourcesManager.PrefabLoader.ID.SimplePopUpDialog_Prefab );
				simpleDialog.Show( Locale.t( "LABEL_TC_141" ), card.appearFloor, center );
			};
		}
		else
		{
			hint_Btn.gameObject.SetActive( false );
		}
	}

	// [2013-7-19] particle flash flow.
	// shader / "FX" / "_Particle_Effect" => changed "_Intensity" to "_TintColor"
    // [2013-7-19] from anim : change particle materials alpha value
    // 1. _cardViewTransform
    // 2. PopUp
	public void ShowEffect( bool isShow )
	{
		// Rewrites only the alpha of each material's _TintColor and keeps its rgb: alpha 1 shows
		// the particle effects, alpha 0 hides them. Iterates over a list copy of the array.
		effectParticleMaterials.ToList().ForEach((material => {
			if (isShow) {
				Color color = material.GetColor("_TintColor");
				material.SetColor("_TintColor", new Color(color.r, color.g, color.b, 1.0f ));
			} else {
				Color color = material.GetColor("_TintColor");
				material.SetColor("_TintColor", new Color(color.r, color.g, color.b, 0.0f ));
			}
		}));
	}
	
	///////////////////////
	
	public void EnableTapDetection( System.Action onTap )
	{
		// The handler is one-shot. It clears the back-key override, hides the button and removes
		// its events before anything else, so a second tap or back press cannot run onTap again.
		tapDetection.onTap = () =>
		{
			ViewController.SetOverlayCardInfoBackPress(null);
			
			tapDetection.gameObject.SetActive( false );
			tapDetection.CleanEvents();

			AudioController.sfx.Play( SfxId.BACK_PRESS );

            // isNewCard is reset to false on every branch. The share path is taken only when the
            // player is not a guest, the card is new, the share ban check passes, the rarity is
            // platinum or gold, and shouldShowShareDialog is set. Within this class, only CardGet
            // and Evolution set that flag to true.
            if (!Game.runtimeData.IsGuestMode() && Game.runtimeData.isNewCard && !Game.runtimeData.appleBanned.IsBanned(Game.RuntimeData.AplleBannedType.NewCardShare))
            {
                if (_card.rare == Monster.RareType.PLATINUM || _card.rare == Monster.RareType.GOLD)
                {
                    if (shouldShowShareDialog)
                    {
                        // The flag is cleared before sharing, so this view offers the share at
                        // most once.
                        shouldShowShareDialog = false;
                        Game.runtimeData.isNewCard = false;
                        // onTap is handed to the share call rather than invoked here.
                        StartCoroutine(delayStartSocialFeed(onTap));
                    }
                    else
                    {
                        Game.runtimeData.isNewCard = false;
                        onTap();
                    }
                }
                else
                {
                    Game.runtimeData.isNewCard = false;
                    onTap();
                }
            }
            else
            {
                Game.runtimeData.isNewCard = false;
                onTap();
            }            
		};

		
		tapDetection.SetActive( true );
		
		// backkey overwrite...
		ViewController.SetOverlayCardInfoBackPress( tapDetection.onTap );
	}

    /// <summary>
    /// False by default; CardGet and Evolution set it to true so that a later tap may offer a
    /// share.
    /// </summary>
    public bool shouldShowShareDialog = false;
    private System.Collections.IEnumerator delayStartSocialFeed(System.Action onTap)
    {        
        // Waits half a second before clearing the block flag and starting the share.
        yield return new WaitForSeconds(.5f);
        TencentManager.blockButton = false;
        Game.TencentShareCard(onTap, _card, QZonePreFab);
    }
	
	////////////////////////////////////////////////////////////////////////////////////////////////////
	// action sequence.
	// dependency:
	// 1. CardViewController.FadeInOverlay & CardViewController.FadeOutOverlay
	// 2. EnableTapDetection
	private void _cardViewTransform( Vector3 startCenter, Vector3 baseCenter, float offset )
	{
		// Interpolates linearly from startCenter to baseCenter, with the scale equal to offset.
		// Example: start (100, 200), base (0, 0) and offset 0.5 give position (50, 100) and scale
		// 0.5. Offset 0 puts a zero-sized card at startCenter, and offset 1 a full-sized card at
		// baseCenter. z is kept.
		Vector2 diffOffset = new Vector2( startCenter.x + ( baseCenter.x - startCenter.x ) * offset, startCenter.y + ( baseCenter.y - startCenter.y ) * offset );
		center.transform.localScale = new Vector3( offset, offset, 1f );
		center.transform.localPosition = new Vector3( diffOffset.x, diffOffset.y, center.transform.localPosition.z );
	}

	public void PopDown()
	{
		// Shrinks toward the card's current position, so it vanishes in place.
		PopDown( center.gameObject.transform.localPosition );
	}

	/// <summary>
	/// Reverse of PopUp: startCenter here is the point the card shrinks into.
	/// </summary>
	public void PopDown( Vector3 startCenter )
	{

        // from animation, do intent changing quickly
		CardViewController.FadeOutOverlay( 0.6f );
		ShowEffect( false );

		// The current position is the full-size end of the interpolation, so the shrink starts
		// where the card sits.
		Vector3 baseCenter = center.gameObject.transform.localPosition;
		// Dismiss runs before the tween, so the caller's onLeave fires at the start of the exit.
		// Dismissed and destruction follow only when the 0.2-second tween completes.
		flow.Dismiss();

		Common.iTweenTo( center.gameObject, 0.2f, offset => {
			// offset 1->0
			offset = 1f - offset;	// OFFSET: 0->1
			// With the inversion, a tween value of 0.25 gives offset 0.75: the card is three
			// quarters of the way from startCenter to baseCenter, at scale 0.75.
			_cardViewTransform( startCenter, baseCenter, offset );
		},
		() => {
			flow.Dismissed();
			Destroy( this.gameObject );
		}, iTween.EaseType.linear );
	}

    public void PopUp(Vector3 startCenter, CardViewController.Flow flow, bool noDelay = false)
    {
        // Same point for start and end, so the card later shrinks back to where it grew from.
        PopUp( startCenter, startCenter, flow, noDelay);
    }

	public void PopUp( Vector3 startCenter, Vector3 endCenter, CardViewController.Flow flow, bool noDelay = false )
	{
		this.flow = flow;
		// The prefab's own position of center is the full-size target; it is read before center is
		// moved to startCenter below.
		Vector3 baseCenter = center.gameObject.transform.localPosition;

		// Zero scale at startCenter matches offset 0 of _cardViewTransform, so the first tween
		// frame does not jump.
		center.transform.localScale = new Vector3(0f, 0f, 1f );
		center.transform.localPosition = new Vector3( startCenter.x, startCenter.y, center.transform.localPosition.z );
		cardMonster.SetActive( true );
		gameObject.SetActive( true );
		// Prompt fires before the tween starts; CardGet relies on this to play its sound through
		// onPrompt.
		flow.Prompt();
        
		CardViewController.FadeInOverlay( 0.3f );
		foregroundBlock_Sprite.color = new Color( 0f, 0f, 0f, 0.8f );
		foregroundBlock_Sprite.gameObject.SetActive( true );

		// [2013-7-19] Popup animation flow.
		Common.iTweenTo( center.gameObject, noDelay ? 0f : 0.2f, 0.6f, offset => {
			// The block sprite's alpha goes from 0.5 at offset 0 to 0 at offset 1, after being set
			// to 0.8 just before the tween; particle alpha rises from 0 to 0.5. noDelay picks 0
			// instead of 0.2 as the first timing argument.
			foregroundBlock_Sprite.color = new Color( 0f, 0f, 0f, ( 1f - offset ) * 0.5f );
			_cardViewTransform( startCenter, baseCenter, offset );
			
			// [2013-7-19] setup particle materials to offset value
			effectParticleMaterials.ToList().ForEach((material => {
				Color color = material.GetColor("_TintColor");
				material.SetColor("_TintColor", new Color(color.r, color.g, color.b, offset * 0.5f ));
			}));
		},
		() => {
			// [2013-7-19] iTween completed ...
			foregroundBlock_Sprite.gameObject.SetActive( false );
			flow.Prompted();
			// Tap detection is armed only after Prompted, so the card cannot be dismissed
			// mid-animation; the tap pops the card down toward endCenter.
			EnableTapDetection( () => PopDown( endCenter ) );

		}, iTween.EaseType.easeOutExpo );
	}

	public void CardGet( Vector3 startCenter, CardViewController.Flow flow, bool forceSkipAnimation )
	{
		// The caller's position becomes the pop-down target for every branch of CardGet.
		invertoryButtonCenter = startCenter;
		CardGet( flow, forceSkipAnimation );
	}

	public void CardGet( CardViewController.Flow flow, bool forceSkipAnimation )
	{
        shouldShowShareDialog = true;
        // Cards of three stars or fewer always take the short path, whatever the caller asked.
        if (_card.star <= 3)
        {
            forceSkipAnimation = true;
        }


		if ( forceSkipAnimation )
		{
			// Added before PopUp because PopUp calls flow.Prompt at once. The card grows from its
			// current center position and later shrinks to invertoryButtonCenter.
			flow.onPrompt += () => AudioController.sfx.Play( SfxId.LUCKYDRAW_MONSTER_NORMAL );
			PopUp( center.gameObject.transform.localPosition, invertoryButtonCenter, flow, noDelay: true );
		}
		else
		{
			this.flow = flow;
			foregroundBlock_Sprite.gameObject.SetActive( true );
			// [2013-7-19] step 1
			// flow : initial setup status.
			cardMonster.SetActive( false );
			gameObject.SetActive( true );
			// [2013-7-19] step2
			// flow :  set effect materails alpha to 1.0f;
			ShowEffect( true );
			// Starts enlarged, with center at 1.3 and the frame at 10; both are scaled back to 1
			// after the changed animation.
			center.transform.localScale = new Vector3(1.3f, 1.3f, 1f );
			cardFrame.transform.localScale = new Vector3(10f, 10f, 1f );
			flow.Prompt();

			// Fades the black block from alpha 1 down to 0 over 0.3 seconds by inverting the tween
			// value.
			Common.iTweenTo( center.gameObject, 0.3f, alpha => {
				alpha = 1f - alpha;
				foregroundBlock_Sprite.color = new Color( 0f, 0f, 0f, alpha );
			},
			()=> {
				// [2013-7-19] animation part one - change foreground alpha
				foregroundBlock_Sprite.gameObject.SetActive( false );

				// [2013-7-19] animation part two - change size.
				iTween.ScaleTo( center.gameObject, iTween.Hash( "x", 1.1f, "y", 1.1f, "time", 20f) );

				// [2013-7-19] animation 3
				CardView_CardGetAnimation animation = ResourcesManager.PrefabLoader.Load<CardView_CardGetAnimation>( ResourcesManager.PrefabLoader.ID.CardGetAnimation_Prefab );
				// Both animation prefabs are parented to container at unit scale and zero
				// position. The changed animation is kept inactive until the get animation
				// finishes.
				animation.transform.parent = container;
				animation.transform.localScale = Vector3.one;
				animation.transform.localPosition = Vector3.zero;

				// [2013-7-19] loading CardChangedAnimation
				// flow : initial
				CardView_CardChangedAnimation changedAnimation = ResourcesManager.PrefabLoader.Load<CardView_CardChangedAnimation>( ResourcesManager.PrefabLoader.ID.CardChangedAnimation_Prefab );
				changedAnimation.transform.parent = container;
				changedAnimation.transform.localScale = Vector3.one;
				changedAnimation.transform.localPosition = Vector3.zero;

				// [2013-7-19] inactive for apply player playing (animation, particle emitter)
				// trigger off CardGetAnimation::effectPS_01/02 and CardGetAnimation::endEffectPS_01/02
				changedAnimation.SetActive( false );
                
				// animation part four
				animation.Play( _card, () => {
					// The get animation is destroyed once it ends, and the changed animation runs
					// in its place; its completion calls Prompted and scales the card back.
					changedAnimation.SetActive( true );
					Destroy( animation.gameObject );
					changedAnimation.Play( _card, cardMonster, () => {
						flow.Prompted();
						// Stops the slow 20-second scale on center before the 1.2-second scale to
						// 1 starts, so only one scale tween drives center.
						iTween.Stop( center.gameObject );
						cardFrame.gameObject.SetActive( true );
						iTween.ScaleTo( cardFrame.gameObject, iTween.Hash( "x", 1f, "y", 1f, "time", 1.2f, "oncomplete", (object newVal) =>
						                                                  {
                            // [2013-7-24] play sound effect "推進提示"
                            AudioController.sfx.Play( SfxId.MONSTER_EVOLVE_05 );
                        }));
						iTween.ScaleTo( center.gameObject, iTween.Hash( "x", 1f, "y", 1f, "time", 1.2f, "oncomplete", (object newVal) => 
						{
							// Tap detection is armed only when the center scale completes.
							EnableTapDetection( () => PopDown( invertoryButtonCenter ) );
						}));
					});
				});
			}, iTween.EaseType.linear );
		}
	}

    /// <summary>
    /// card drives the monster during the evolution animation, and resultCard replaces it
    /// afterwards. _card, set by Setup, is used for the animations and is reloaded from the
    /// inventory before the changed animation.
    /// </summary>
    public void Evolution(Card card, Card resultCard, CardViewController.Flow flow)
    {
        shouldShowShareDialog = true;

        this.flow = flow;
        foregroundBlock_Sprite.gameObject.SetActive(true);
             
        // [2013-7-19] step 1 : Initial
        // flow : initial setup status.
        Vector3 tempVect = cardMonster.transform.localPosition;
        cardMonster.Setup(card);
        // The original monster position is kept in tempVect and restored once the evolution
        // animation finishes; meanwhile z is set to 1.
        cardMonster.transform.localPosition = new Vector3(tempVect.x,tempVect.y, 1f);
        cardMonster.SetActive(true);
        gameObject.SetActive(true);

        // [2013-7-19] step 2 : Flow description
        ShowEffect(true);
        center.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
        cardFrame.transform.localScale = new Vector3(10f, 10f, 1f);

        // [2013-7-19] Loading NEW animation
        // flow : initial
        CardView_CardNewAnimation newAnimation = ResourcesManager.PrefabLoader.Load<CardView_CardNewAnimation>(ResourcesManager.PrefabLoader.ID.CardNewAnimation_Prefab);
        newAnimation.transform.parent = container;
        newAnimation.transform.localScale = Vector3.one;
        newAnimation.transform.localPosition = Vector3.zero;

        // [2013-7-19] loading evolution animation
        // flow : initial
        CardView_EvoAnimation evoAnimation = ResourcesManager.PrefabLoader.Load<CardView_EvoAnimation>(ResourcesManager.PrefabLoader.ID.EvolutionAnimation_Prefab);
        evoAnimation.transform.parent = container;
        evoAnimation.transform.localScale = Vector3.one;
        evoAnimation.transform.localPosition = Vector3.zero;
        
        // [2013-7-19] loading CardChangedAnimation
        // flow : initial
        CardView_CardChangedAnimation changedAnimation = ResourcesManager.PrefabLoader.Load<CardView_CardChangedAnimation>(ResourcesManager.PrefabLoader.ID.CardChangedAnimation_Prefab);
        changedAnimation.transform.parent = container;
        changedAnimation.transform.localScale = Vector3.one;
        changedAnimation.transform.localPosition = Vector3.zero;
        
        // [2013-7-19] inactive to apply player playing (animation, particle emitter)
        // trigger off CardGetAnimation part02 - newEffectPS_01/02, newEndEffect_01/02
        // trigger off CardEvoAnimation
        // trigger off CardChangedAnimation 03 - flashEffect
        newAnimation.SetActive(false);

        // newAnimation and changedAnimation start inactive and are activated in turn; evoAnimation
        // is left as loaded.
        changedAnimation.SetActive(false);

        // [2013-7-19] start animation flow - hide overlay
        flow.Prompt();
        // Same 1-to-0 fade of the block as CardGet, but over 0.6 seconds.
        Common.iTweenTo(center.gameObject, 0.6f, alpha =>
        {
            alpha = 1f - alpha;
            foregroundBlock_Sprite.color = new Color(0f, 0f, 0f, alpha);
        },
        () =>
        {
            // [2013-7-19] animation part one - change size.
            iTween.ScaleTo(center.gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 20f));
            foregroundBlock_Sprite.gameObject.SetActive(false);
            evoAnimation.Play(_card, () =>
            {
                cardMonster.SetActive(false);
                cardMonster.transform.localPosition = tempVect;

                // [2013-7-19] animation part 2 (Evolution - new effect.)
                // flow : active effect by CardView
                newAnimation.SetActive(true);
                newAnimation.Play(_card, () =>
                {
                    // setup monster view
                    cardMonster.Setup(resultCard);
					changedAnimation.SetActive(true);
                    Destroy(newAnimation.gameObject);

					// Reloads the card from the inventory by cardId, so the changed animation
					// reads the stored card's values, such as its star count.
					_card = Game.runtimeData.user.inventory.GetCard(_card.cardId);
                    changedAnimation.Play(_card, cardMonster, () =>
                    {
                        flow.Prompted();
                        iTween.Stop(center.gameObject);
                        cardFrame.gameObject.SetActive(true);
                        iTween.ScaleTo(cardFrame.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 1.2f, "oncomplete", (object newVal) =>
                        {
                            // [2013-7-24] play sound effect "推進提示"
                            AudioController.sfx.Play(SfxId.MONSTER_EVOLVE_05);
                        }));
                        // Same ending as CardGet. Evolution never overwrites
                        // invertoryButtonCenter, so the tap pops the card down toward the default
                        // (170, -900, 0).
                        iTween.ScaleTo(center.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 1.2f, "oncomplete", (object newVal) => 
						                                          {
                            EnableTapDetection(() => PopDown(invertoryButtonCenter));
                        }));
                    });
                });
            });
        }, iTween.EaseType.linear );
    }
}
