using UnityEngine;

/// <summary>A plain labelled button.</summary>
public class SingleButton_Prefab : Button
{
	public TextMesh title_TM;
}
