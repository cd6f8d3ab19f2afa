using UnityEngine;

/// <summary>
/// A status or skill icon: one cell of the icon atlas, shown on iconRenderer (a unit quad) and
/// anchored by IconAnchor. Sizes come from presets or a camera scale, positions from 640x960 design
/// pixels.
/// </summary>
public class Icon : MonoBehaviour
{
	public const string PREFAB = "Global/Icon";
	const int ATLAS_CELLS = 16;

	/// <summary>Icon sizes per IconPresetScaleType, as shares of the GUI width.</summary>
	static readonly float[] _presetScales = { 0.08f, 0.05f, 0.05f, 0.07f, 0.06f, 0.06f, 0.045f };

	public IconIndex iconIndex;
	public Renderer iconRenderer;

	public static Icon Create(Transform parent, IconIndex index, IconAnchor anchor)
	{
		Icon icon = ((GameObject)Instantiate(Resources.Load(PREFAB))).GetComponent<Icon>();
		if (parent != null) {
			icon.transform.parent = parent;
			icon.transform.localPosition = Vector3.zero;
		}
		// The quad spans (-0.5, -0.5) to (0.5, 0.5); the anchor point is moved onto the icon's origin.
		int a = (int)anchor;
		icon.iconRenderer.transform.localPosition = new Vector3((1 - a % 3) * 0.5f, (a / 3 - 1) * 0.5f, 0);
		icon.iconRenderer.material.mainTextureScale = Vector2.one / ATLAS_CELLS;
		icon.SetIcon(index);
		return icon;
	}

	public void SetIcon(IconIndex index)
	{
		iconIndex = index;
		iconRenderer.enabled = index != IconIndex.NONE;
		int cell = (int)index % (ATLAS_CELLS * ATLAS_CELLS);
		iconRenderer.material.mainTextureOffset = new Vector2((float)(cell % ATLAS_CELLS) / ATLAS_CELLS, 1 - (float)(cell / ATLAS_CELLS + 1) / ATLAS_CELLS);
	}

	/// <summary>Shows or hides the icon (a team member's on/off skill mark).</summary>
	public void SetVisibility(bool visible)
	{
		iconRenderer.enabled = visible && iconIndex != IconIndex.NONE;
	}

	public Icon SetPresetScale(IconPresetScaleType type)
	{
		transform.localScale = Vector3.one * _presetScales[(int)type] * GUILibObject.width;
		return this;
	}

	/// <summary>Sizes the icon for the battle GUI camera, or for the menu camera (design pixels).</summary>
	public Icon SetCameraScale(bool guiCamera)
	{
		transform.localScale = Vector3.one * (guiCamera ? 0.1f * GUILibObject.width : 64f);
		return this;
	}

	public Icon SetScale(float scale)
	{
		transform.localScale *= scale;
		return this;
	}

	/// <summary>Places the icon at design pixels (x right, y down from the top) on the GUI camera.</summary>
	public void SetPosition(int x, int y, float z)
	{
		transform.position = new Vector3(x / 640f * GUILibObject.width, y / 960f * GUILibObject.height, z);
	}
}
