using UnityEngine;

/// <summary>
/// The walk through a dungeon floor: the camera follows a cube along MovePoint, two points per
/// zone (the zone's spot and the point it faces), speeding up and slowing into each zone.
/// </summary>
public class CameraMove : MonoBehaviour
{
	public static CameraMove instance;
	public Vector3[] MovePoint;
	public Transform moveCubeT;
	public int currentPoint;
	public float moveSpeed, maxSpeed = 5f;
	public bool isMoving, Battle, Accel, movetonext, stop;

	void Awake()
	{
		instance = this;
	}

	public void MyStart()
	{
		currentPoint = 1;
		moveCubeT.position = MovePoint[0];
		moveCubeT.LookAt(MovePoint[1]);
		moveSpeed = 0;
		stop = true;
		Follow();
	}

	void Update()
	{
		if (movetonext)
		{
			movetonext = stop = Battle = false;
			isMoving = Accel = true;
			currentPoint++;
		}
		if (!isMoving)
			return;
		Vector3 target = MovePoint[currentPoint];
		float left = Vector3.Distance(moveCubeT.position, target);
		// Full speed after a second, and slowing over the last two units.
		moveSpeed = Accel ? Mathf.Min(moveSpeed + maxSpeed * Time.deltaTime, maxSpeed) : moveSpeed;
		Accel = left > 2f;
		float step = Mathf.Max(Accel ? moveSpeed : moveSpeed * left / 2f, 0.5f) * Time.deltaTime;
		moveCubeT.position = Vector3.MoveTowards(moveCubeT.position, target, step);
		moveCubeT.LookAt(target);
		Follow();
		if (step >= left)
		{
			isMoving = false;
			moveSpeed = 0;
			Battle = stop = true;
			moveCubeT.LookAt(MovePoint[++currentPoint]);
			Follow();
			Labyrinth.instance.EnterBattleZone(true);
		}
	}

	void Follow()
	{
		LabyrinthCamera.parent.position = moveCubeT.position + new Vector3(0, 2, 0);
		LabyrinthCamera.parent.rotation = moveCubeT.rotation;
	}

	public void Destroy()
	{
		instance = null;
		Destroy(gameObject);
	}
}
