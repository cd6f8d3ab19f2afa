using System.Linq;
using UnityEngine;

/// <summary>
/// One racer of a race floor and its bar at the top left of the battle screen (the number-th from
/// the top): progress, HP and combo average as last reported, online or not, and the place it
/// finished in (winRank, counting down from 100 for the first; -1 until then). The bar's label
/// turns through the racer's captions; effects (combos, skills, the finish) flash beside it.
/// </summary>
public class SingleMultiPlayerInstance
{
	const string PREFAB = "GameplayResources/MultiPlayerBar";

	public int uid, number, winRank = -1, lastUsedExtraSkillId;
	public float progress, hpPercent = 1, averageCombo, lastUpdatedProgress, lastUpdatedTime;
	public bool isOnline = true, isDead;
	public ProgressBar bar;
	public SwapText swapText;
	TextMesh label, effect;

	public SingleMultiPlayerInstance(int uid, int number)
	{
		this.uid = uid;
		this.number = number;
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(PREFAB));
		go.transform.parent = RestoreGameplay.gameObjectDestoryEachGameT;
		go.transform.position = new Vector3(GUILibObject.left + 0.02f * GUILibObject.width, -(0.02f + 0.04f * (number - 1)) * GUILibObject.height, GUILib.getLayerZPos(GUIDepthLayer.textLayer));
		bar = go.GetComponentInChildren<ProgressBar>();
		bar.Setup(go.transform, new Rect(0.05f, 0.05f, 1.5f, 0.1f), new Vector2(1.6f, 0.2f));
		swapText = go.GetComponentInChildren<SwapText>();
		label = swapText.GetComponent<TextMesh>();
		effect = go.transform.Find("Effect").GetComponent<TextMesh>();
		effect.renderer.enabled = false;
		Transform icons = swapText.transform;
		swapText.InitText(Enumerable.Range(0, icons.childCount).Select(i => icons.GetChild(i).gameObject).ToArray(), Captions(), new Vector3[icons.childCount]);
	}

	string[] Captions()
	{
		return new[] { "P" + number + " " + Mathf.Clamp((int)(progress * 100), 0, 100) + "%", "HP " + (int)(hpPercent * 100) + "%", "x" + averageCombo.ToString("0.0") };
	}

	public void SetProgress(float progress)
	{
		this.progress = progress;
		bar.ChangeTo(progress * 100, true, 0.3f);
		swapText.SetText(Captions());
	}

	public void DisplayTextFromBeginning()
	{
		swapText.SetText(Captions());
		swapText.ReStart();
	}

	/// <summary>The label springs when the racer moved since the bars were last drawn.</summary>
	public void DisplayTextEffect()
	{
		if (progress != lastUpdatedProgress)
			new AnimateScaleOnce_Spring().Init(swapText.transform, 10, 10, 1, 0.5f, AniEndAction.doNothing, AniLib.OneScale);
	}

	public void DisplayComboEffect(int combo)
	{
		Flash(combo + " Combo");
	}

	/// <summary>The skill the racer used last is named once.</summary>
	public void PlayExtraSkillEffect()
	{
		if (lastUsedExtraSkillId == 0)
			return;
		Flash(Locale.t("NORMAL_" + lastUsedExtraSkillId));
		lastUsedExtraSkillId = 0;
	}

	public void DisplayWinEffect()
	{
		Flash("#" + (101 - winRank));
	}

	public void SetIsDeadStatus(bool isDead)
	{
		this.isDead = isDead;
		Dim();
	}

	/// <summary>A temporary change shows on the bar only; the racer's status stays.</summary>
	public void SetOnlineStatus(bool isOnline, bool showEffect, bool isTemporary)
	{
		if (!isTemporary)
			this.isOnline = isOnline;
		if (showEffect)
			Flash(isOnline ? "Online" : "Offline");
		Dim();
	}

	void Dim()
	{
		label.color = isOnline && !isDead ? Color.white : Color.gray;
	}

	void Flash(string text)
	{
		effect.text = text;
		effect.renderer.enabled = true;
		Ani.SetAlpha(effect.renderer, 1);
		(effect.GetComponent<AnimateOnce_Alpha>() ?? effect.gameObject.AddComponent<AnimateOnce_Alpha>()).init(0, 1.5f, AniEndAction.disableR);
	}
}
