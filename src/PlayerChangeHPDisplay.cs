/*
 * Shows a floating HP-change number that counts from currentDisplay toward aimDisplay. Subclasses
 * call Init in Awake to place and hide the text. They call GainAmount to raise the target, and
 * call UpdateDamp every frame to move and print the number.
 */
using UnityEngine;

public abstract class PlayerChangeHPDisplay : MonoBehaviour
{
	public OBDEZA.MFloatParam _aimDisplay = new OBDEZA.MFloatParam();
	
	public float aimDisplay
	{
		set
		{
			_aimDisplay.Value = value;
		}
		get
		{
			return _aimDisplay.Value;
		}
	}
	
	
	
	public float currentDisplay;
	public float changeRate;
	
	public Renderer myR = null;
	public Transform myT = null;
	public JText myText;
	
	protected AnimateOnce_Alpha myPhaseInOutHandler;
	
	
	
	protected void Init()
	{
		myR = renderer;
		myT = transform;
		// Centred horizontally, at -0.42244 of the screen height, on the text layer's z.
		myT.position = new Vector3(GUILibObject.width / 2, GUILibObject.height * -0.42244f,
			GUILib.getLayerZPos(GUIDepthLayer.textLayer));
		
		myText = GetComponent<JText>();
		
		myPhaseInOutHandler = gameObject.AddComponent<AnimateOnce_Alpha>().init(0, 0.01f) as AnimateOnce_Alpha;
		
		this.currentDisplay = 0;
		aimDisplay = 0;
		
		// The display and Update stay off until a subclass's gain method turns them back on.
		myR.enabled = false;		
		enabled = false;
	}
	
	protected void GainAmount(float amount)
	{
		this.aimDisplay += amount;
		
		// Sets a rate that closes the gap in 0.46 s. For example, going from 0 to 46 gives 100 per
		// second.
		changeRate = (aimDisplay - currentDisplay) / 0.46f;		
	}
	
	public void UpdateDamp()
	{
		
		// Once the number has reached its target it is only reprinted, with "+" for zero and
		// positive values.
		if (this.currentDisplay == aimDisplay)
		{
			if (this.currentDisplay >= 0)
			{
				myText.text = "+" + (int)currentDisplay;
			} 
			else
			{
				myText.text = "" + (int)currentDisplay;
			}
			
			return;
		}
		
		this.currentDisplay += this.changeRate * Time.deltaTime;
		
		// Clamps any overshoot from a large frame time so the number never passes the target.
		if (changeRate > 0 && currentDisplay > aimDisplay)
		{
			currentDisplay = aimDisplay;
		} 
		else if (changeRate < 0 && currentDisplay < aimDisplay)
		{
			currentDisplay = aimDisplay;
		}
		
		// The sign follows the direction of change. The int cast truncates toward zero, so -3.7
		// shows as "-3".
		if (changeRate > 0)
		{
			myText.text = "+" + (int)currentDisplay;
		}
		else
		{
			myText.text = "" + (int)currentDisplay;
		}
	}
	
	public void Reset()
	{
		currentDisplay = 0;
		aimDisplay = 0;
	}
	
	public int GetCurrentValue()
	{
		return (int)currentDisplay;
	}
}
