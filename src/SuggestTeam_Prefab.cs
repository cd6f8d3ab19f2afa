using System.Collections.Generic;
using UnityEngine;

/// <summary>A suggested team in a card's hint: a heading, the team's card icons in a row and its introduction.</summary>
public class SuggestTeam_Prefab : MonoBehaviour
{
	public TextContent title_TC;
	public TextContent intro_TC;
	public Transform team_T;

	public void Setup(string title, string intro, List<int> teamMonsterIds)
	{
		title_TC.Text = title;
		intro_TC.Text = intro;
		for (int i = 0; i < teamMonsterIds.Count; i++) {
			CardIcon icon = CardIcon.Create(teamMonsterIds[i], team_T);
			icon.transform.localPosition = new Vector3(100 * i, 0, 0);
		}
	}
}
