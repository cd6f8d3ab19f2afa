/*
 * Shows one manual page, reading its title and body text from Game.runtimeData, where the sub-menu
 * view left them, and drawing them in a large ScrollMessage. ShouldEnterScene creates and
 * positions the message and fits its scroll camera before entering. OnEnter and OnExit forward to
 * the message only once it exists.
 */
using UnityEngine;

using TOS;

public class Preferences_GameManualContent_View : View
{
    ScrollMessage _scrollMessage;

    public Preferences_GameManualContent_View() { }

    public override void Setup(View.ViewData data = null)
    {
	    base.Setup(data);
		
		_titleName = Game.runtimeData.manual_ContentTitle as string;
    }
	
	public override bool ShouldEnterScene()
	{
		_scrollMessage = ScrollMessage.CreateBig();
		_scrollMessage.Setup(Game.runtimeData.scrollText, false, false, true,null,false);
		// The parent is set first so the local positions below are relative to this view.
		_scrollMessage.transform.parent = this.transform;
		_scrollMessage.transform.localPosition = new Vector3(320.0f, -480.0f, -50.0f);
		_scrollMessage.container.transform.localPosition = new Vector3(_scrollMessage.container.ORIGIN_X,0f,0f);
		
		_CalculateMessageCamera();
		return base.ShouldEnterScene();
	}

	void _CalculateMessageCamera()
	{
		Rect rect = new Rect(_scrollMessage.scrollCamera.rect);

		float cameraHeight = Screen.height * MenuLayer.getCamera().rect.height;
		
		float offset = Mathf.Abs((Screen.height - cameraHeight)/2.0f);
		
		// This maps the layout height 480 minus half the sprite height, out of 960, into the band
		// the menu camera covers, then divides by the screen height. Example: Screen.height 1920,
		// camera rect height 0.9 and sprite height 800 give cameraHeight 1728 and offset 96, so
		// rect.y = (96 + 1728*80/960)/1920 = 240/1920 = 0.125.
		rect.y = (offset + cameraHeight * (480.0f - _scrollMessage.sprite.dimensions.y/2.0f )/960.0f) / Screen.height;
		_scrollMessage.scrollCamera.rect = rect;
	}
	
    //===========================================================================================================
    //Native button functions
    //===========================================================================================================
    public override void BackPressed()
    {
        AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
        
        ViewController.SwitchView(ViewIndex.PREFERENCES_GAME_MANUAL_SUB);
        base.BackPressed();
    }

	public override float OnEnter()
	{
		// Null until ShouldEnterScene has run.
		if(_scrollMessage != null)
		{
			_scrollMessage.OnEnter(0.0f);
		}
		return base.OnEnter();
	}
	
	public override float OnExit()
	{
		if(_scrollMessage != null)
		{
			_scrollMessage.OnExit(0.0f);
		}

		return base.OnExit();
	}
}
