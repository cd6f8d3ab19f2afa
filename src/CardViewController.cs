/*
 * Creates card popups and holds the shared white overlay behind them. A lazily created singleton
 * loads the overlay on first access. The static PopUp, CardGet and Evolute entry points each build
 * a Flow whose onDismiss is the caller's onLeave, create a CardView through _Create, and start a
 * coroutine that waits one frame before starting the view's animation. Flow carries four lifecycle
 * callbacks and toggles touch input, background music and camera far distance as a view moves
 * through Prompt, Prompted, Dismiss and Dismissed.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class CardViewController : iMonoBehaviour
{
	private static CardViewController __instance;

	public tk2dSprite overlay_Sprite;

	private static CardViewController _instance
	{
		get
		{
			// Created on first access and kept in the static field; every static entry point goes
			// through this getter, so _Init runs for each newly created instance.
			if ( __instance == null )
			{
                __instance = TOS.Common.CreateObject<CardViewController>("[CardViewController]");

				__instance._Init();
			}
			return __instance;
		}
	}

    private void _Init()
	{
		// The overlay sits at z 600 under the card view layer, scaled to 320 by 480, white with
		// alpha 0, and inactive until FadeOverlay shows it.
		overlay_Sprite = ResourcesManager.PrefabLoader.Load<tk2dSprite>( ResourcesManager.PrefabLoader.ID.CardViewBase_Prefab, MenuLayer.cardViewLayer_T );
		overlay_Sprite.transform.localPosition = new Vector3( 0f, 0f, 600f );
		overlay_Sprite.transform.localScale = new Vector3( 320f, 480f, 1f );
		overlay_Sprite.color = new Color( 1, 1, 1, 0 );
		overlay_Sprite.gameObject.SetActive( false );

	}

	public static void FadeInOverlay( float duration, System.Action onComplete = null )
	{
		if ( _instance != null )
			_instance.FadeOverlay( 0f, 1f, duration, onComplete );
	}

	public static void FadeOutOverlay( float duration, System.Action onComplete = null )
	{
		if ( _instance != null )
			_instance.FadeOverlay( 1f, 0f, duration, onComplete );
	}

	/// <summary>
	/// Activates the overlay and tweens its alpha linearly. When the target alpha is 0, the overlay
	/// is deactivated at the end; onComplete then runs if given.
	/// </summary>
	private void FadeOverlay( float alphaFrom, float alphaTo, float duration, System.Action onComplete = null )
	{
		overlay_Sprite.gameObject.SetActive( true );
		iTween.ValueTo( overlay_Sprite.gameObject, iTween.Hash( "from", alphaFrom, "to", alphaTo, "time", duration,
		                                                               "easetype", iTween.EaseType.linear,
		                                                               "onupdate", (object newVal) => {
			overlay_Sprite.color = new Color( 1, 1, 1, (float)newVal );
		},
		                                                            "oncomplete", (object newVal)=>{
			if (alphaTo == 0)
			{
				overlay_Sprite.gameObject.SetActive( false );
			}

			if (onComplete != null)
			{
				onComplete();
			}
		}			) );
	}

	private CardView _Create( Card card )
	{

		// Setup deactivates the new view, so it stays hidden until a coroutine starts its
		// animation.
		CardView cardView = ResourcesManager.PrefabLoader.Load<CardView>( ResourcesManager.PrefabLoader.ID.CardView_Prefab );
		cardView.transform.parent = MenuLayer.cardViewLayer_T;
        cardView.transform.localPosition = Vector3.zero;
        cardView.transform.localScale = Vector3.one;
		cardView.Setup( card );
		return cardView;
	}

	public static CardView Get( Card card )
	{
        CardView cardView = _instance._Create(card);
        return cardView;
	}

	public static CardView PopUp( Card card, iMonoBehaviour card_GO, System.Action onLeave )
	{
		Flow flow = new Flow();
		flow.onDismiss += onLeave;

		CardView cardView = _instance._Create( card );
		_instance.StartCoroutine( _instance._PopUp( cardView, card_GO, flow ) );
		return cardView;
	}

	public IEnumerator _PopUp( CardView cardView, iMonoBehaviour card_GO, Flow flow )
	{
		yield return null;	// let Setup(card) take effect first.

		if ( MenuLayer.cardViewLayer_T == null )
			Debug.Log( "MenuLayer.cardViewLayer_T==null" );
		Vector3 startCenter = Vector3.zero;
		// The start point is the source object's position in the card view layer, or the screen
		// centre in pixels when there is no source. Either is then shifted by +51 on x and -51 on
		// y, so (10, 20) becomes (61, -31).
		if ( card_GO != null )
			startCenter = card_GO.GetLocalPositionOf( MenuLayer.cardViewLayer_T );
		else
			startCenter = new Vector3( Screen.width/2, Screen.height/2, 0 );
		startCenter = new Vector3( startCenter.x + 51f, startCenter.y - 51f, startCenter.z );
		
		cardView.PopUp( startCenter, flow, false );
	}

	public static CardView CardGet( Card card, iMonoBehaviour card_GO, System.Action onLeave, bool forceSkipAnimation = false  )
	{
		Flow flow = new Flow();
		flow.onDismiss += onLeave;

		CardView cardView = _instance._Create( card );
		_instance.StartCoroutine( _instance._CardGet( cardView, flow, card_GO, forceSkipAnimation ) );
		return cardView;
	}

	public static CardView CardGet( Card card, System.Action onLeave, bool forceSkipAnimation = false  )
	{
		return CardGet( card, null, onLeave, forceSkipAnimation );
	}
	
	public IEnumerator _CardGet( CardView cardView, Flow flow, iMonoBehaviour card_GO, bool forceSkipAnimation )
	{
		yield return null;	// let Setup(card) take effect first.
		
		if ( card_GO!=null )
		{
			Vector3 startCenter = card_GO.GetLocalPositionOf( MenuLayer.cardViewLayer_T );
			// Same +51/-51 shift as _PopUp. Without a source object, the view keeps its default
			// pop-down target.
			startCenter = new Vector3( startCenter.x + 51f, startCenter.y - 51f, startCenter.z );
			
			cardView.CardGet( startCenter, flow, forceSkipAnimation );
		}
		else
			cardView.CardGet( flow, forceSkipAnimation );
	}


 


	public static CardView Evolute( Card card, System.Action onLeave )
	{
		Flow flow = new Flow();
		flow.onDismiss += onLeave;
		
		// The view, and so the frame, shows the inventory's card for cardId. The preview built
		// from the passed card's monsterId drives the monster at the start of the evolution.
		Card resultCard = Game.runtimeData.user.inventory.GetCard( card.cardId );
		Card previewCard = new Card( card.monsterId );
		CardView cardView = _instance._Create( resultCard );
		_instance.StartCoroutine( _instance._Evolute( previewCard, resultCard, cardView, flow ) );
		return cardView;
	}
	
	public IEnumerator _Evolute( Card card, Card resultCard, CardView cardView, Flow flow )
	{
		yield return null;	// let Setup(card) take effect first.

		cardView.Evolution( card, resultCard, flow );
	}
	
	public class Flow
	{
		
		public System.Action onPrompt;
		public System.Action onPrompted;
		public System.Action onDismiss;
		public System.Action onDismissed;

        /// <summary>
        /// Touch is disabled at construction unless false is passed. Prompted and Dismissed turn it
        /// back on, and Dismiss turns it off.
        /// </summary>
        public Flow(bool disableTouch = true)
        {
            if (disableTouch)
                iTouch.enable = false;
        }

		public void Prompt()
		{
			if ( onPrompt != null )
				onPrompt();
		}
		
		public void Prompted()
		{
			// Prompted also starts the main theme if no music is playing, fades the music in and
			// sets the camera far plane to 2200; Dismiss restores it to 5000.
			iTouch.enable = true;
			if ( onPrompted != null )
				onPrompted();

			if (!AudioController.bgm.isPlaying)
				AudioController.bgm.Play( TOS.Common.GetMainThemeBgmId() );
			AudioController.bgm.FadeIn( null );


            //prevent monster can't show material bug
            MenuLayer.getCamera().far = 2200f;
		}
		
		public void Dismiss()
		{
			iTouch.enable = false;
			if ( onDismiss != null )
				onDismiss();
            MenuLayer.EnableMenuBackground();

            //recover camera's far
            MenuLayer.getCamera().far = 5000f;

			// In tutorial mode, two specific steps advance the tutorial and switch to the world
			// map; any other step does nothing.
			if ( Game.tutorialMode )
				SetupTutorial();
		}

		public void Dismissed()
		{
			iTouch.enable = true;
			if ( onDismissed != null )
				onDismissed();
		}

		public void SetupTutorial()
		{
			switch( TutorialController.currentStep )
			{
			case TutorialController.Step.PHASE3_INVENTORY_AFTER_ANIM:
				TutorialController.Continue();
				ViewController.SwitchView( ViewIndex.WORLDMAP_WORLD_MAP );
				break;
			case TutorialController.Step.PHASE4_LUCKYDRAW_MENU_AFTER_ANIM:
				TutorialController.Continue();
				ViewController.SwitchView( ViewIndex.WORLDMAP_WORLD_MAP );
				break;
			}
		}
	}
}
