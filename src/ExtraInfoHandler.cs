using UnityEngine;

/// <summary>
/// A line of extra news at the foot of the battle screen (the race's standing, for example). On a
/// screen taller than 2:3 it has the border below the board to itself and may stay; otherwise it
/// shows over the board between moves and the round's end hides it.
/// </summary>
public class ExtraInfoHandler : MonoBehaviour
{
	public static ExtraInfoHandler instance;

	public bool hasEnoughBorderSpace;
	TextMesh line;

	void Awake()
	{
		instance = this;
		hasEnoughBorderSpace = (float)Screen.height / Screen.width > 1.51f;
	}

	/// <summary>Makes the line, as wide as the sample text, hidden until it has something to say.</summary>
	public void CreateText(string sample)
	{
		if (line == null)
		{
			GUILib.startGUILayer((int)GUIDepthLayer.textLayer);
			Transform t = GUILib.addText(0.5f, hasEnoughBorderSpace ? 0.99f : 0.4f, 1, 0.04f, sample, 0.03f, TextAnchor.LowerCenter);
			GUILib.endGUILayer();
			t.parent = transform;
			line = GUILibObject.tmpTextMesh;
			// The line goes with the battle's HUD: once the battle has ended it is not shown.
			transform.parent = RestoreGameplay.gameObjectDisableEachGameT;
		}
		line.text = sample;
		UnDisplayText();
	}

	void OnDisable()
	{
		if (line != null)
			UnDisplayText();
	}

	public void DisplayText(string text)
	{
		line.text = text;
		line.renderer.enabled = true;
	}

	public void UnDisplayText()
	{
		line.renderer.enabled = false;
	}
}
