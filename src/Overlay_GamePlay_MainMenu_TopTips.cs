/*
 * Shows a tk2d sprite cycling through named frames, advancing on its own every four seconds until
 * any button is tapped; after that it changes only on taps.
 */
using System;
using UnityEngine;

public class Overlay_GamePlay_MainMenu_TopTips : iMonoBehaviour {
	public String[] spritesName;
	public int currentIndex;
	
	public tk2dSprite target_Sprite;
	public Button nextButton;
	public Button nextButton2;
	public Button backButton;	
	
	/// <summary>
	/// Once a tap clears this, the timer is never rescheduled.
	/// </summary>
	bool _autoChange = true;
	

	public void Start () {
		nextButton.onTap = delegate{
			AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
			_autoChange = false;
			this.Next();
		};
		nextButton2.onTap = delegate{
			AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
			_autoChange = false;
			this.Next();
		};
		backButton.onTap = delegate{
			AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
			_autoChange = false;
			this.Back();
		};
		Invoke("Next", 4);
	}
	

	public void Next () {
		currentIndex++;
		_ChangeSprite();
	}
	
	public void Back () {
		currentIndex--;
		_ChangeSprite();
	}
	
	
	void _ChangeSprite () {
		// Wraps both ways: with three names, Back from 0 gives 2, Next from 2 gives 0.
		if (currentIndex < 0) currentIndex = spritesName.Length-1;
		if (currentIndex >= spritesName.Length) currentIndex = 0;
		
		target_Sprite.spriteId = target_Sprite.GetSpriteIdByName(spritesName[currentIndex]);
		
		// Keeps at most one pending timer, so a tap never leaves an older automatic Next queued.
		CancelInvoke("Next");
		if (_autoChange) Invoke("Next", 4);
	}
	
}
