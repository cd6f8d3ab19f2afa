using UnityEngine;
using System.Collections;

/// <summary>
/// The combo count shown over the board while the combos of a round are eaten.
/// </summary>
public class BattleText : MonoBehaviour
{
	public static BattleText instance;
	public ComboPowerUpAnimation comboText;

	void Awake()
	{
		instance = this;
	}

	public void MyStart()
	{
		StopAllCoroutines();
		comboText.EnableUpdate();
	}

	public void ShowCombo(int combo, Vector3 pos)
	{
		comboText.transform.position = new Vector3(pos.x, pos.y, comboText.transform.position.z);
		comboText.text_tktm.text = combo.ToString();
		comboText.EnableUpdate2();
		comboText.PlayEffect();
		StopAllCoroutines();
		StartCoroutine(FadeOut());
	}

	IEnumerator FadeOut()
	{
		yield return new WaitForSeconds(0.8f);
		comboText.fadeOut = true;
	}
}
