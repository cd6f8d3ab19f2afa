using System;
using UnityEngine;

/// <summary>The page shared from the battle result: the floor's gains, with a share and a close button.</summary>
public class GameResult_Prefab : MonoBehaviour
{
	public TextMesh result_TM;
	public Button share_Btn;
	public Button close_Btn;

	public void Setup(GameJSON.FloorClear floorClearData, Action onClose)
	{
		GameJSON.FloorClear.Data data = floorClearData.data;
		// The result's animation takes each level's part off data.expGain; its panel shows the whole gain.
		int expGain = ((WorldMap_GamePlayResult_Panel_Result)FindObjectsOfType(typeof(WorldMap_GamePlayResult_Panel_Result))[0]).expGain;
		result_TM.text = Game.runtimeData.dataBeforeGamePlay.floor.name + "\n+" + data.coinGain + " " + Locale.t("LABEL_112") + "\n+" + expGain + " EXP";
		close_Btn.onTap = onClose;
		gameObject.SetActive(false);
	}

	public void Show(Action onShare)
	{
		share_Btn.onTap = onShare;
		gameObject.SetActive(true);
	}

	public void Hide() { Destroy(gameObject); }
}
