using UnityEngine;

/// <summary>
/// The dungeon floor's terrain: a fixed maze the camera walks through with CameraMove.
/// </summary>
public class Dungeon150 : MyTerrain
{
	public override void Create()
	{
		instance = this;
		myT = transform;
		RenderSettings.fog = true;
		RenderSettings.fogColor = Color.black;
	}

	public void MyStart()
	{
		LabyrinthCamera.thisCamera.farClipPlane = 60;
	}

	public override void MoveToNextPoint()
	{
		CameraMove.instance.movetonext = true;
	}
}
