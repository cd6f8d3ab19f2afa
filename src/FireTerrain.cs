/*
 * Sets up a scrolling terrain scene. Create positions this object and registers it as
 * MyTerrain.myT, sets the speed, a short far clip and black fog, and places four road segments
 * 16.38 apart. It then adds six randomly rotated and scaled towers on each side and two background
 * layers through GUI3DLib at depths 50 and 49.
 */
using UnityEngine;

public class FireTerrain : RepeatTerrain
{
	public Material backgroundMat2;		
	public Transform background1T;
	
	[HideInInspector]
	public Material floor_Mat;
	public float floorTexOffsetY;
	private float yTextureScale;

	private Vector2[] mouthObjectUV;
	private Vector2[] towerObjectUV;
	private Vector2[] roadObjectUV;

	void Awake ()
	{	
		MyTerrain.instance = this;
	}
	
	public override void Create ()
	{		
		transform.position = new Vector3(-4.794434f, -2.654476f, 9.556231f);
		
		// Repeats the Awake registration, so Create also works if Awake ran on another terrain.
		MyTerrain.instance = this;
		MyTerrain.myT = transform;
		
		MyTerrain.moveSpeed = 5f;
		MyTerrain.oMoveSpeed = MyTerrain.moveSpeed;
		
		LabyrinthCamera.thisCamera.farClipPlane = 71;
		
		RenderSettings.fog = true;
		RenderSettings.fogColor = Color.black;
		
		floor_T = new Transform[4];
		_highestFloorID = 3;
		
		leftTower_Ts = new Transform[6];
		rightTower_Ts = new Transform[6];
		
		for (int i = 0; i < 4; i++) 
		{
			// Segments start at z 3.2845 and sit 16.38 apart, with a non-uniform scale of 35, 30,
			// 30.
			floor_T[i] = Instantiate (roadPrefab, new Vector3 (-10f, 8f, 3.2845f + 16.38f * i), Quaternion.identity) as Transform;
			floor_T[i].localScale = new Vector3 (35, 30, 30);
			floor_T[i].parent = MyTerrain.myT;
		}
		
		for (int i = 0; i < leftTower_Ts.Length; i++) 
		{
			// Each tower gets the slot i * towerZDifference plus jitter of up to half that spacing
			// either way, so neighbouring ranges only touch and the towers stay in z order; yaw is
			// random.
			leftTower_Ts[i] = Instantiate (towerPrefab, new Vector3 (-14.462963f, 7.7f,	17.2845f + i * towerZDifference + Random.Range(-towerZDifference / 2f, towerZDifference / 2f)), Quaternion.Euler (-90f,	Random.Range(0f, 360f), 0f)) as Transform;
			// Multiplies the prefab's own scale by a factor from 10 to 26.
			leftTower_Ts[i].localScale *= 10 + Random.Range(0f,16f);
			leftTower_Ts[i].parent = MyTerrain.myT;
		}
		for (int i = 0; i < rightTower_Ts.Length; i++) 
		{
			rightTower_Ts[i] = Instantiate (towerPrefab, new Vector3 (-5.537037f, 7.7f,	17.2845f + i * towerZDifference + Random.Range(-towerZDifference / 2f, towerZDifference / 2f)) , Quaternion.Euler (-90f, Random.Range(0f, 360f),0f)) as Transform;
			rightTower_Ts[i].localScale *= 10 + Random.Range(0f,16f);
			rightTower_Ts[i].parent = MyTerrain.myT;
		}
		
		//background 1		
		GUI3DLib.changeDepth(50);
		GUI3DLib.addGO(-0.0005f, 0f , 1.001f, 0.66666f, Instantiate(background1T) as Transform).parent = MyTerrain.myT;// 左下角的点为起点，后面两个是宽高
		
		//background 2
		GUI3DLib.changeDepth(49);
		GUI3DLib.addPic(-0.0005f, 0f, 1.001f, 0.78f, backgroundMat2, new Float4(0f,0f,1f,0.88f));
		// Reparents and relayers through JO.tmpT and JO.tmpGO immediately after addPic, keeping
		// that order.
		JO.tmpT.parent = MyTerrain.myT;
		JO.tmpGO.layer = 10;
		
		GUI3DLib.changeDepth(5);
		// Sets _OffSetSpeedY on the assigned material itself, so every renderer sharing it sees
		// the change.
		backgroundMat2.SetFloat("_OffSetSpeedY", 0.7f);
	}
	
	void Update ()
	{
	}
}
