/*
 * Runs a private display routine only after StartDisplayInfo sets a static flag; DisplayInfo does
 * nothing before that, and nothing here clears the flag.
 */
using UnityEngine;
public class StatusControl
{
	private static DialogBoxItem dialogBoxItem = null;
	
	private static bool displayInfoStarted = false;
	public static void DisplayInfo(Transform t)
	{
		if(displayInfoStarted)
		{
			_DisplayInfo(t);
		}
	}
	public static void StartDisplayInfo(Transform t)
	{
		displayInfoStarted = true;
		_DisplayInfo(t);
	}
	private static void _DisplayInfo(Transform t)
	{
		return;
	}
	
	
	private static void _UnDisplayDescription()
	{
		// Unsubscribes itself so it runs once per subscription.
		DetectGUIButton.globalMouseUpEvent -= _UnDisplayDescription;
		dialogBoxItem.Destroy_Alpha();
		dialogBoxItem = null;
	}
	
	
}
