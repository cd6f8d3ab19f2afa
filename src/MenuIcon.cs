using System;
using System.Collections;
using UnityEngine;

/// <summary>A menu icon (reward, binding, face-down card and so on): a sprite named after its type.</summary>
public class MenuIcon : MonoBehaviour
{
	public enum IconType
	{
		NONE,
		REWARD_CARDS,
		REWARD2_COIN1,
		REWARD2_COIN2,
		REWARD2_COIN3,
		REWARD2_DIAMOND1,
		REWARD2_DIAMOND2,
		REWARD2_DIAMOND3,
		REWARD2_FRIENDPOINT,
		REWARD_STAMINA,
		REWARD_EXTEND_FRIEND_SLOT,
		REWARD_EXTEND_BOX,
		FRIEND_CONFIRM,
		PRESENT_BOX,
		BINDING_NORMAL,
		BINDING_EMAIL,
		BINDING_FACEBOOK,
		BINDING_TWITTER,
		BINDING_SINA,
		CARD_BRONZE,
		CARD_SILVER,
		CARD_GOLD,
		CARD_PLATINUM,
		CARD_NORMAL,
	}

	public const string PREFAB = "Global/MenuIcon";

	public tk2dSprite texture_Sprite;
	public GameObject spark_GO;
	public GameObject new_GO;
	public bool isNew;
	public IconType iconType;

	public static MenuIcon Create(IconType type) { return Create(type, null, true); }

	/// <summary>A new icon under the parent (or at the root); `playAppear` runs its spark when it shows.</summary>
	public static MenuIcon Create(IconType type, Transform parent, bool playAppear)
	{
		MenuIcon icon = ((GameObject)Instantiate(Resources.Load(PREFAB))).GetComponent<MenuIcon>();
		icon.name = "MenuIcon_" + type;
		icon.iconType = type;
		if (parent != null) {
			icon.transform.parent = parent;
			icon.transform.localPosition = Vector3.zero;
		}
		if (type != IconType.NONE) icon.texture_Sprite.SetSprite(type.ToString());
		if (playAppear) icon.playSparkAnimation(null);
		return icon;
	}

	/// <summary>Flashes the spark (and the "new" mark of a new card) for half a second, then calls back.</summary>
	public void playSparkAnimation(Action onComplete)
	{
		if (new_GO != null) new_GO.SetActive(isNew);
		StartCoroutine(_Spark(onComplete));
	}

	IEnumerator _Spark(Action onComplete)
	{
		if (spark_GO != null) spark_GO.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		if (spark_GO != null) spark_GO.SetActive(false);
		if (onComplete != null) onComplete();
	}
}
