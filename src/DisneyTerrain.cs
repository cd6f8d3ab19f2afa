/*
 * Builds four road segments spaced 27.3 apart along z and slides them toward negative z every
 * frame, moving any segment that passes behind to the front with new pictures. Create must run
 * first, since it allocates floor_T and sets _highestFloorID. After timePerMove the speed runs
 * down to zero, the update unhooks itself and the battle zone begins.
 */
using UnityEngine;

public class DisneyTerrain : RepeatTerrain
{
	private void Awake()
	{
		MyTerrain.instance = this;
	}

	public override void Create()
	{
		MyTerrain.myT = transform;
		MyTerrain.moveSpeed = 6.25f;
		MyTerrain.oMoveSpeed = MyTerrain.moveSpeed;
		LabyrinthCamera.thisCamera.farClipPlane = 40f;
		RenderSettings.fog = true;
		RenderSettings.fogColor = new Color(0f, 0f, 0f, 1f);
		this.floor_T = new Transform[4];
		this._highestFloorID = 3;
		// Segments start at z = 3.2845, 30.5845, 57.8845 and 85.1845, so index 3 is the farthest,
		// matching _highestFloorID.
		for (int i = 0; i < 4; i++)
		{
			this.floor_T[i] = (UnityEngine.Object.Instantiate(this.roadPrefab, new Vector3(-10f, 8f, 3.2845f + 27.3f * (float)i), Quaternion.Euler(0f, 0f, 0f)) as Transform);
			this.floor_T[i].GetComponent<DisneyPictureRandom>().SetPictures();
			this.floor_T[i].localScale = new Vector3(1f, 1f, 1f);
			this.floor_T[i].parent = MyTerrain.myT;
		}
		MyTerrain.myT.position += new Vector3(0f, -0.164774f, 0f);
		GUI3DLib.changeDepth(5f);
	}

	protected override void _UpdateMove()
	{
		this._movedTime += Time.deltaTime;
		// Each frame removes oMoveSpeed times deltaTime, so 6.25 reaches zero after about one
		// second; it is then restored for the next run.
		if (this._movedTime > MyTerrain.timePerMove)
		{
			MyTerrain.moveSpeed -= MyTerrain.oMoveSpeed * Time.deltaTime;
			if (MyTerrain.moveSpeed <= 0f)
			{
				MyTerrain.moveSpeed = MyTerrain.oMoveSpeed;
				UpdateControl.myEvent -= _UpdateMove;
				Labyrinth.instance.EnterBattleZone(true);
				return;
			}
		}
		for (int i = 0; i < 4; i++)
		{
			this.floor_T[i].position = new Vector3(this.floor_T[i].position.x, this.floor_T[i].position.y, this.floor_T[i].position.z - MyTerrain.moveSpeed * Time.deltaTime);
		}
		// Indices advance around the ring: lowest 0 becomes 1 with highest 0, and lowest 3 wraps
		// to 0 with highest 3.
		if (this.floor_T[this._lowestFloorID].position.z < -24.0155f)
		{
			this.floor_T[this._lowestFloorID].position = new Vector3(this.floor_T[this._highestFloorID].position.x, this.floor_T[this._highestFloorID].position.y, this.floor_T[this._highestFloorID].position.z + 27.3f);
			this.floor_T[this._lowestFloorID].GetComponent<DisneyPictureRandom>().SetPictures();
			if (++this._lowestFloorID == 4)
			{
				this._lowestFloorID = 0;
			}
			if (this._lowestFloorID == 0)
			{
				this._highestFloorID = 3;
				return;
			}
			this._highestFloorID = this._lowestFloorID - 1;
		}
	}
}
