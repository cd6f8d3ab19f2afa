using UnityEngine;

/// <summary>The mark of the platform the player signed in with (QQ or WeChat), as shown beside their name.</summary>
public class IMPlatformIcon_Prefab : MonoBehaviour
{
	public tk2dSprite icon_Sprite;

	public void Setup(Transform parent)
	{
		transform.parent = parent;
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;
		icon_Sprite.SetSprite(Game.runtimeData.registrationType == "wechat" ? "IM_WECHAT" : "IM_QQ");
	}
}
