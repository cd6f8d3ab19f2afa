using UnityEngine;

/// <summary>
/// Marks a battle GUI button for the back key's check of what lies under the menu button's corner.
/// </summary>
public class GUI_Button : MonoBehaviour
{
	/// <summary>
	/// A button without a tap action only blocks what lies behind it.
	/// </summary>
	public bool IsButtonDownNull()
	{
		Button button = GetComponent<Button>();
		return button == null || button.onTap == null;
	}
}
