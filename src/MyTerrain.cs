using UnityEngine;

/// <summary>
/// The scene the team walks through between zones. moveSpeed is the current walking speed and
/// oMoveSpeed the terrain's own; a walk lasts timePerMove before it slows to a stop at the next zone.
/// </summary>
public abstract class MyTerrain : MonoBehaviour
{
	public static MyTerrain instance;
	public static Transform myT;
	public static float moveSpeed, oMoveSpeed, timePerMove = 1.5f;

	public abstract void Create();

	public virtual void MoveToNextPoint()
	{
		Labyrinth.instance.EnterBattleZone(true);
	}
}
