using UnityEngine;

/// <summary>
/// The evolution effect's parts (its clips "EvolutePross" and "NewEvolutePross" play on its
/// animation): the monster, the evolved card, the light, and the slots the materials come from.
/// </summary>
public class EvoluteEffect2 : MonoBehaviour
{
	public GameObject monster_GO, evoulteCard_GO;
	public Transform scaleBaseMonster_T;
	public Renderer light_R;
	/// <summary>The evolving monster's height, in the monster table's units.</summary>
	public float heigth;
	public Transform[] food_T;

	int foodCount;

	/// <summary>Shows as many material slots as there are materials.</summary>
	public void GetFoodData(int count)
	{
		foodCount = Mathf.Min(count, food_T.Length);
		for (int i = 0; i < food_T.Length; i++)
			food_T[i].gameObject.SetActive(i < foodCount);
	}

	/// <summary>Puts the materials' icons in their slots.</summary>
	public void Setfood_GORender(CardIcon[] icons)
	{
		for (int i = 0; i < foodCount && i < icons.Length; i++)
		{
			icons[i].transform.parent = food_T[i];
			icons[i].transform.localPosition = Vector3.zero;
		}
	}

	/// <summary>The card's frame shows the row of its rarity (Monster.RareType) in the frame texture.</summary>
	public void SetCardRareUv2(int rare, GameObject card)
	{
		int rows = System.Enum.GetValues(typeof(Monster.RareType)).Length;
		Material material = card.renderer.material;
		material.mainTextureScale = new Vector2(1, 1f / rows);
		material.mainTextureOffset = new Vector2(0, (float)rare / rows);
	}
}
