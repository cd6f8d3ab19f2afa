using System;
using UnityEngine;

/// <summary>
/// The battle result's upper panel: stage and floor, the player's level and exp, and the gains of
/// gold and exp (with the VIP bonuses). The four numbers of OnEnter are those of ContainerObject.
/// </summary>
public class WorldMap_GamePlayResult_Panel_Result : ContainerObject
{
	public TextMesh stage_TM;
	public TextMesh floor_TM;
	public TextMesh level_TM;
	public TextMesh exp_TM;
	public TextMesh expGain_TM;
	public TextMesh goldGain_TM;
	public GameObject special_GO;
	public int expGain;

	public void Setup() { ForceOut(); }

	public float OnEnter(int interval, int offsetX, int offsetY, int offsetZ, Action onComplete)
	{
		float time = OnEnter((float)interval, offsetX, offsetY, offsetZ);
		if (onComplete != null) StartCoroutine(Core.WaitAndStartAction(time, onComplete));
		return time;
	}

	/// <summary>A stage without stamina cost or record (unlimited or no-retry) is marked as such.</summary>
	public void isSpecial() { special_GO.SetActive(true); }

	public void SetStage(string name) { stage_TM.text = name; }
	public void SetFloor(string name) { floor_TM.text = name; }

	public void SetLevel(int level, int levelsGained)
	{
		level_TM.text = level + (levelsGained > 0 ? " (+" + levelsGained + ")" : "");
	}

	public void SetExp(int exp, int maxExp) { exp_TM.text = exp + " / " + maxExp; }

	public void SetExpGain(int gain, int vipBonus)
	{
		expGain = gain;
		expGain_TM.text = "+" + gain + _Bonus("VIP", vipBonus);
	}

	public void SetGoldGain(int gain, int qqVipGain, bool isQQVip, int vipBonus)
	{
		goldGain_TM.text = "+" + gain + (isQQVip ? _Bonus("QQ VIP", qqVipGain) : "") + _Bonus("VIP", vipBonus);
	}

	static string _Bonus(string label, int bonus) { return bonus > 0 ? " (" + label + " +" + bonus + ")" : ""; }
}
