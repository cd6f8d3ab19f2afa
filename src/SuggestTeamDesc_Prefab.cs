using UnityEngine;

/// <summary>The closing note under a card's suggested teams.</summary>
public class SuggestTeamDesc_Prefab : MonoBehaviour
{
	public TextContent desc_TC;

	public void Setup(string desc) { desc_TC.Text = desc; }
}
