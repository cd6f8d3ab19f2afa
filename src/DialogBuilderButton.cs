using UnityEngine;

public struct DialogBuilderButton
{
	public string label; //Name of button, suggest to use I2S language on whole word, so L.Get("text") as label can be translated.
	public System.Action action; //The event when button is pressed
	public bool isLighten;
		
	/*
	 * The button visbility is refreshed in every frame
	 * For some cases, we do not need this although DialogBuilderButton structure allows this
	 * shouldHide means if you do not want the button to be shown at begining, you can set it to true
	 */
	public bool shouldHide;

	
	//CD is the time taken to be able to use the button AfterClick.  CD means a duration in second the button can be click after clicking the button
	public float CD;
	/// <summary>
	/// Cooldown bookkeeping used together with CD after a click.
	/// </summary>
	public bool isCounting;
	public int counter;
	public bool isBlocked;
	public bool isOneShot;
	/// <summary>
	/// An empty string means there is no stacked dialog to close.
	/// </summary>
	public string alternativeButtonName; //used if the dialog runs in StackDialog, just leave it empty if no stack to close.
}
