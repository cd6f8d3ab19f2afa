/*
 * Shows the player's heal number, popping in scale and counting up. Repeated heals add to one
 * total, and fading out waits for Labyrinth.instance.recoverDisplayTime to reach zero. blockEnd
 * postpones the fade for 0.2 s after each further heal while an automatic end is pending.
 */
using UnityEngine;
using System.Collections;

public class PlayerGetHealDisplay : PlayerChangeHPDisplay
{
	
	public Vector3 oScal;
	public float scalingCount = 0;
	public bool isScaling;
	public float aimScaling = 0.15f;
	
	public bool haveCoroutineToEnd = false;
	public bool blockEnd = false;
	
	void Awake()
	{
		Init();
		oScal = myT.localScale;
	}
	
	public void GetHeal(float amount, bool directHeal = false, bool forceHeal = false)
	{
		// && binds before ||. A zero amount, or a positive amount while Labyrinth.blockHealCounter
		// > 0 without forceHeal, becomes 0.00001. The pop still plays, but the shown number barely
		// changes.
		if (amount == 0 || amount > 0 && Labyrinth.blockHealCounter > 0 && !forceHeal)
		{
			amount = 0.00001f;
		}
		
		if (amount < 1)
		{
			myText.text = "+" + (int)currentDisplay;
		}
		
		myR.enabled = true;
		enabled = true;
		
		GainAmount(amount);
		isScaling = true;
		scalingCount = 0;
		
		// Only a direct heal schedules its own end: once the fade-in finishes, EndDisplayWithWait
		// calls EndDisplay after 0.1 s.
		if (!haveCoroutineToEnd)
		{			
			if (directHeal == false)
			{	
				myPhaseInOutHandler.init(1, 0.3f);
			}
			else
			{
				haveCoroutineToEnd = true;
				myPhaseInOutHandler.init(1, 0.3f, AniEndAction.disableScript, EndDisplayWithWait);
			}
		}
		else
		{
			blockEnd = true;
			// UnBlockEnd runs on CoroutineControl, so StopAllCoroutines on this component does not
			// cancel it.
			CoroutineControl.instance.StartCoroutine(UnBlockEnd());		
		}
	}
	
	IEnumerator UnBlockEnd()
	{
		yield return new WaitForSeconds(0.2f);
		blockEnd = false;
	}
	
	public void UpdateScaling(float dT)
	{
		if (isScaling == false)
		{
			return;
		}
		
		scalingCount += dT;
		
		float p = scalingCount / 0.46f;
		
		float scaling = 1 + Mathf.Cos(p  * 3.14f / 2);
		myT.localScale = oScal * scaling;
		
		if (p > 1)
		{
			EndScaling();
		}
	}
	
	public void EndScaling()
	{
		isScaling = false;
	}
	
	public void EndDisplay(Transform t = null)
	{
		// Each call uses up one pending display. Only the call that brings the count to zero or
		// below fades the number out, and the count is clamped back to 0.
		Labyrinth.instance.recoverDisplayTime--;
		if (Labyrinth.instance.recoverDisplayTime <= 0)
		{
			Labyrinth.instance.recoverDisplayTime = 0;
			if (!blockEnd)
			{
				if (haveCoroutineToEnd)
				{
					// Stops the pending _EndDisplay coroutine started on this component, so it
					// can't call EndDisplay again.
					StopAllCoroutines();
					haveCoroutineToEnd = false;
				}
				myPhaseInOutHandler.init(0, 0.3f, AniEndAction.disableScript, ResetAll);
			}
			else
			{
				// While blocked, CheckCanEnd checks again every 0.1 s and fades out once blockEnd
				// clears.
				CoroutineControl.instance.StartCoroutine(CheckCanEnd());
			}
		}
	}
	
	public void ForceEndDisplay()
	{
		// Hides right away with no fade and clears the pending count.
		Labyrinth.instance.recoverDisplayTime = 0;
			
		if (haveCoroutineToEnd)
		{
			StopAllCoroutines();
			haveCoroutineToEnd = false;
		}
		ResetAll();
	}
	
	IEnumerator CheckCanEnd()
	{
		while (blockEnd)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		if (haveCoroutineToEnd)
		{
			StopAllCoroutines();
			haveCoroutineToEnd = false;
		}
		myPhaseInOutHandler.init(0, 0.3f, AniEndAction.disableScript, ResetAll);
	}
	
	public void EndDisplay(float time)
	{
		StartCoroutine(_EndDisplay(time));
	}
	
	public IEnumerator _EndDisplay(float time)
	{
		yield return new WaitForSeconds(time);
		EndDisplay();
	}
	
	public void EndDisplayWithWait(Transform t)
	{
		StartCoroutine(_EndDisplay(0.1f));
	}
	
	public void ResetAll(Transform t = null)
	{
		Reset();
		// Restores the scale recorded in Awake, since the pulse can leave it just under 1×.
		myT.localScale = oScal;
		enabled = false;
		myR.enabled = false;
	}
	
	void Update()
	{
		float dT = Time.deltaTime;
		UpdateScaling(dT);
		// Scaling runs before the counter update here, the reverse of the damage display.
		UpdateDamp();
	}
		
}
