using UnityEngine;

/// <summary>
/// State of the battle GUI: its camera and screen measures, the current layer and shader for new
/// GUI objects, the objects GUILib made last (tmp*), and the GUI button lock. GUI coordinates run
/// from (0, 0) at the top left to (width, -height) at the bottom right.
/// </summary>
public static class GUILibObject
{
	public static Camera guiCamera;
	public static Collider blockControlMaskC;
	public static DetectGUIButton detectGUIButton;
	public static int currentGUILayer;
	public static Shader currentGUIShader;

	public static GameObject tmpGO;
	public static Transform tmpT;
	public static Renderer tmpR;
	public static TextMesh tmpTextMesh;
	public static JText tmpJText;

	public static float height { get { return guiCamera != null ? guiCamera.orthographicSize * 2 : 10f; } }
	public static float width { get { return height * Screen.width / Screen.height; } }
	public static float widthToHeight { get { return width / height; } }
	public static float left { get { return 0; } }
	public static float right { get { return width; } }
	public static float bottom { get { return -height; } }
	public static Vector3 cameraPos { get { return guiCamera != null ? guiCamera.transform.position : new Vector3(width / 2, -height / 2, -10); } }

	public static float leftInPixel { get { return 0; } }
	public static float topInPixel { get { return 0; } }
	public static float widthInPixel { get { return Screen.width; } }
	public static float wholeScreenHeightInPixel { get { return Screen.height; } }

	/// <summary>Disables count down and enables count back up; GUI buttons work again at zero.</summary>
	public static int _enableGUIButtonCounter;

	public static void DisableGUIButton()
	{
		_enableGUIButtonCounter--;
		_ApplyGUIButton();
	}

	public static void EnableGUIButton()
	{
		_enableGUIButtonCounter = Mathf.Min(_enableGUIButtonCounter + 1, 0);
		_ApplyGUIButton();
	}

	static void _ApplyGUIButton()
	{
		if (detectGUIButton != null) detectGUIButton.enabled = _enableGUIButtonCounter >= 0;
	}
}
