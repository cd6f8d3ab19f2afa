using UnityEngine;

/// <summary>A count shown under the title bar with an icon, such as the team cost "42/60".</summary>
public class MenuTitleBarSize : MonoBehaviour
{
	public TextMesh size_TM;
	public tk2dSprite icon_Sprite;

	public void Setup(string text, string iconSpriteName)
	{
		size_TM.text = text;
		icon_Sprite.SetSprite(iconSpriteName);
	}
}
