/// <summary>
/// Battle GUI layers (GUILibObject.currentGUILayer) beyond GUIDepthLayer's.
/// </summary>
public static class GUILayerEnum
{
	/// <summary>The enemy description popup, above the board and its masks.</summary>
	public const int BOSSDESCRIPTION = (int)GUIDepthLayer.dialogBoxLayer;
}
