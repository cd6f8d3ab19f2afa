using UnityEngine;

/// <summary>
/// The evolution scene of the card view: the material cards sit in their slots around the monster
/// while the clip "EvolutePross" plays, or the evolving card turns in "NewEvolutePross" for a final
/// evolution.
/// </summary>
public class EvoluteEffect2 : MonoBehaviour
{
	static readonly string[] _rareNames = { "Normal", "Normal", "Bronze", "Silver", "Gold", "Platinum" };

	public new Animation animation;
	public Renderer light_R;
	public GameObject monster_GO;
	public Transform scaleBaseMonster_T;
	public GameObject evoulteCard_GO;
	public GameObject[] food_GO = new GameObject[0];
	/// <summary>The evolving monster's height in cells.</summary>
	public float heigth;

	/// <summary>Shows one material slot per material and hides the others.</summary>
	public void GetFoodData(int count)
	{
		for (int i = 0; i < food_GO.Length; i++) food_GO[i].SetActive(i < count);
	}

	/// <summary>Puts each material's card icon into its slot.</summary>
	public void Setfood_GORender(CardIcon[] icons)
	{
		for (int i = 0; i < icons.Length && i < food_GO.Length; i++) {
			icons[i].transform.parent = food_GO[i].transform;
			icons[i].transform.localPosition = Vector3.zero;
			icons[i].transform.localScale = Vector3.one;
		}
	}

	/// <summary>Gives the card the background of its rarity (a Monster.RareType number).</summary>
	public void SetCardRareUv2(int rare, GameObject card)
	{
		card.GetComponent<tk2dSprite>().SetSprite("cardBackground-" + _rareNames[Mathf.Clamp(rare, 0, _rareNames.Length - 1)]);
	}
}
