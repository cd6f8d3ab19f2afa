using System;
using UnityEngine;
using GameJSON;

/// <summary>
/// A ranking overtaken by the battle, shown inside a dialog: the player and the overtaken player,
/// with the rank counting from the old place to the new.
/// </summary>
public class WorldMap_GamePlayResult_BetterResult : MonoBehaviour
{
	public TextMesh ranking_TM;
	public TextMesh self_TM;
	public TextMesh passThrough_TM;

	Action _onClose;

	public void Setup(RankingUser selfUser, RankingUser passThroughUser, int previousRanking, int ranking, Action onClose)
	{
		_onClose = onClose;
		self_TM.text = selfUser.name + " " + selfUser.score;
		passThrough_TM.text = passThroughUser.name + " " + passThroughUser.score;
		ranking_TM.text = previousRanking.ToString();
		iTween.ValueTo(gameObject, iTween.Hash("from", previousRanking, "to", ranking, "time", .5f,
			"onupdate", (Action<object>)(value => { ranking_TM.text = Mathf.RoundToInt((float)value).ToString(); })));
	}

	/// <summary>Called before the next ranking is shown and when destroyed: the count stops and the close runs once.</summary>
	public void OnDestroy()
	{
		iTween.Stop(gameObject);
		Action close = _onClose;
		_onClose = null;
		if (close != null) close();
	}
}
