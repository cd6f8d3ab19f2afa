using UnityEngine;

/// <summary>
/// The dungeon floor's terrain: the camera walks its path with CameraMove, the start, then each
/// zone's spot followed by the point it faces. The path's cells come with the floor (Game's dungeon
/// layout); without them it runs straight ahead.
/// </summary>
public class Dungeon150 : MyTerrain
{
	const float cellSize = 5f;
	public CameraMove cameraMove;

	public override void Create()
	{
		instance = this;
		myT = transform;
		RenderSettings.fog = true;
		RenderSettings.fogColor = Color.black;
		Vector3[] points = new Vector3[(Labyrinth.protectedData.totalBattleZone + 2) * 2];
		for (int i = 0; i < points.Length; i++)
			points[i] = i < Game.dungeon.Count ? new Vector3(Game.dungeon[i].x, Game.dungeon[i].y, Game.dungeon[i].z) * cellSize : new Vector3(-10f, 8f, i * cellSize);
		cameraMove.MovePoint = points;
	}

	public void MyStart()
	{
		LabyrinthCamera.thisCamera.farClipPlane = 60;
	}

	public override void MoveToNextPoint()
	{
		cameraMove.movetonext = true;
	}
}
