/*
 * Shows damage the player takes: a number that pops in scale while counting up, then rises and
 * fades out. GainDamage shows it and adds to the total. EndAllDamage starts the rise, and the
 * fade-out at the end of the rise resets and hides the display.
 */
using UnityEngine;

public class PlayerGetDamageDisplay : PlayerChangeHPDisplay
{
	
	public Vector3 oPos;
	private Vector3 currentPos;
	private bool rising = false;
	private bool disappearing = false;
	private bool endedDamage = true;
	private float risingCount = 0;
	private float risingSpeed = 0.6f;
	
	public Vector3 oScal;
	public float scalingCount = 0;
	public bool isScaling;
	public float aimScaling = 0.15f;
	
	void Awake()
	{
		Init();
		
		currentPos = oPos = myT.position;
		oScal = myT.localScale;
	}
	
	public void GainDamage(int damage)
	{
		myR.enabled = true;
		enabled = true;
		
		GainAmount(damage);
		isScaling = true;
		scalingCount = 0;
				
		endedDamage = false;
		
		// Fades in only when the text is fully transparent, so a hit arriving while the text is
		// visible doesn't restart the fade.
		if (myR.material.color.a == 0)
		{
			myPhaseInOutHandler.init(1, 0.3f);
		}
	}
	
	public void EndAllDamage()
	{
		// The guard stops repeated calls from restarting the rise and its timer.
		if (endedDamage == true)
			return;
		
		endedDamage = true;
		
		rising = true;
		disappearing = false;
		risingCount = 0;
	}
	
	public void UpdateRising(float dT)
	{
		if (rising == false)
			return;
		
		risingCount += Time.deltaTime;
		
		// Moves up at 0.6 units per second. After 0.5 s the fade-out is started once, and its end
		// callback is EndDisplay.
		currentPos.y += risingSpeed * dT;
		myT.position = currentPos;
		
		if (risingCount > 0.5f && disappearing == false)
		{
			
			myPhaseInOutHandler.init(0, 0.3f, AniEndAction.disableScript, EndDisplay);
			disappearing = true;
		}
	}
	
	public void UpdateScaling(float dT)
	{
		if (isScaling == false)
		{
			return;
		}
		
		scalingCount += dT;
		
		float p = scalingCount / 0.46f;
		
		// The 3.14 approximates pi. At p = 0 the scale is 2×, at p = 0.5 about 1.71×, and at p = 1
		// about 1×.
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
		// Snaps the counter to its target once the 0.46 s pulse ends, the same span GainAmount's
		// rate uses.
		currentDisplay = aimDisplay;
	}
	
	
	private void EndDisplay(Transform t = null)
	{
		currentPos = oPos;
		myT.position = currentPos;
		Reset();
		rising = false;
		
		enabled = false;
		myR.enabled = false;
	}
	
	void Update()
	{
		float dT = Time.deltaTime;
		UpdateDamp();
		UpdateScaling(dT);
		UpdateRising(dT);
	}
		
}
