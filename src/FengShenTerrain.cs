/*
 * Builds and scrolls a terrain scene. Create points MyTerrain at this object, sets the speed,
 * camera far clip and fog, and lays four road segments with staggered chain animations. It then
 * stacks twelve background prefabs through GUI3DLib from depth 60 down to 49, giving four of them
 * a moveBackground component. _UpdateMove slides the road toward negative z each frame and moves
 * whichever segment falls behind to the front. Once the move time passes, it brakes to zero and
 * hands control to the battle zone. Create must run before _UpdateMove, which reads floor_T.
 */
using UnityEngine;
using System.Collections;

public class FengShenTerrain : RepeatTerrain
{
	/// <summary>
	/// Background prefabs, instantiated in Create from backGround11T down to backGround0T, each at
	/// a GUI3DLib depth one lower than the one before.
	/// </summary>
	public Transform backGround0T;	
	public Transform backGround1T;	
	public Transform backGround2T;
	public Transform backGround3T;
	public Transform backGround4T;
	public Transform backGround5T;
	public Transform backGround6T;
	public Transform backGround7T;
	public Transform backGround8T;
	public Transform backGround9T;
	public Transform backGround10T;
	public Transform backGround11T;

	/// <summary>
	/// Create reassigns this to each new background layer, so afterwards it holds the layer built
	/// from backGround0T; background2_GO is not written here.
	/// </summary>
	public GameObject background1_GO;
	public GameObject background2_GO;

	/// <summary>
	/// Lays four road segments 19.78 apart along z, at 3.2845, 23.0645, 42.8445 and 62.6245,
	/// matching the step _UpdateMove uses when it recycles them. _highestFloorID = 3 marks the
	/// farthest segment. Segments are parented to MyTerrain.myT, so Create sets that first.
	/// </summary>
	protected void CreateRoad ()
	{
		floor_T = new Transform[4];						
		_highestFloorID = 3;
				
		for (int i = 0; i < 4; i++) 
		{
			floor_T[i] = Instantiate (roadPrefab, new Vector3 (-10f + 0f, 8f, 3.2845f + 19.78f * i), Quaternion.Euler (-90f, 0f, 0f)) as Transform;
			
			// GetComponentsInChildren walks the whole hierarchy, so every ChainObject at any depth
			// gets its own delayed start.
			foreach(Transform t in floor_T[i].GetComponentsInChildren<Transform>())
			{
				if(t.name == "ChainObject")
				{
					StartCoroutine( DelayPlayAnimation(t) );
				}
			}
			// Scale and parent are applied after instantiation; the spawn position above is in
			// world space.
			floor_T[i].localScale = new Vector3 (1.6f, 1.6f, 1.6f);
			floor_T[i].parent = MyTerrain.myT;
		}
	}
	
	/// <summary>
	/// Waits a random 0 to 1 second, then plays the chain clip at 0.8 to 1 times speed, so the
	/// chains on the segments do not move in lockstep. It needs a legacy animation component on t
	/// with a clip of this name.
	/// </summary>
	IEnumerator DelayPlayAnimation(Transform t)
	{
		yield return new WaitForSeconds(Random.Range(0f, 1f));
		t.animation["FengShenChainAnimation"].speed = Random.Range(0.8f, 1f);
		t.animation.Play("FengShenChainAnimation");
	}
	
	void Awake ()
	{	
		MyTerrain.instance = this;
	}
	
	public override void Create ()
	{		
		// Must come before CreateRoad and the background steps, which all parent their objects
		// under MyTerrain.myT.
		MyTerrain.myT = transform;
		
		// oMoveSpeed keeps the starting speed; _UpdateMove uses it both as the braking rate and to
		// restore moveSpeed after stopping.
		MyTerrain.moveSpeed = 5f;
		MyTerrain.oMoveSpeed = MyTerrain.moveSpeed;
		
		LabyrinthCamera.thisCamera.farClipPlane = 600f;
		
		RenderSettings.fog = true;
		RenderSettings.fogColor = new Color(90.0f/255.0f, 101.0f/255.0f, 101.0f/255.0f, 1f);
		
		CreateRoad ();
		
		towerZDifference = 3f;
		
		// Depth runs from 60 for this first layer down to 49 for the last; it is reset to 5 at the
		// end so later GUI3DLib calls do not inherit 49.
		GUI3DLib.changeDepth(60);
		Transform t = Instantiate(backGround11T) as Transform;
		Transform[] tt = new Transform[4];
		tt = t.GetComponentsInChildren<Transform>();
		
		// The pivot is shifted by -420 on z and the instance is moved +420 after addGO; the other
		// layers repeat this with other distances.
		ModifyMesh.ChangePivotPoint (t.GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -420));
		Transform tmp = GUI3DLib.addGO(-0.0005f, -0.05f , 1.001f, 0.7f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 420);
		tmp.parent = MyTerrain.myT;
				
		//background 10
		GUI3DLib.changeDepth(59);
		t = Instantiate(backGround10T) as Transform;
		tt = new Transform[4];
		// tt[0] is t itself, because GetComponentsInChildren includes the object's own Transform.
		// The loop runs childCount + 1 times, so it covers the root plus as many entries as t has
		// direct children.
		tt = t.GetComponentsInChildren<Transform>();
		
		for(int i =0; i < t.transform.childCount +1;++i)
		{
			if(i != 0){
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -400));
			}
			else{
				// Only the root is translated here, by +400, and t moves another +400 after addGO.
				// In the blocks from backGround8T on, the root moves -200 here and +200 after.
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -400));
				tt[i].Translate(0f, 0f, 400);
			}
		}
		Transform tmp1 = GUI3DLib.addGO(-0.0005f, 0.2f , 1.001f, 0.2f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 400);
		tmp1.parent = MyTerrain.myT;
		background1_GO = tmp1.gameObject;
		background1_GO.AddComponent<moveBackground>();
		// Both size arguments are 1024 times the layer's x scale. The last argument is 0.0075
		// here, against 0.005 for backGround9T and 0.0025 for backGround1T and backGround0T.
		background1_GO.GetComponent<moveBackground>().Mystart(1024f * background1_GO.transform.localScale.x, 1024f * background1_GO.transform.localScale.x,1, 0.0075f);
		// Sets only the root's layer; Unity does not pass a layer change on to children.
		t.gameObject.layer = 10;
		//background 9
		GUI3DLib.changeDepth(58);
		t = Instantiate(backGround9T) as Transform;
		tt = new Transform[4];
		tt = t.GetComponentsInChildren<Transform>();
		
		for(int i =0; i < t.transform.childCount +1;++i)
		{
			if(i != 0){
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -400));
			}
			else{
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -400));
				tt[i].Translate(0f, 0f, 400);
			}
		}
		Transform tmp2 = GUI3DLib.addGO(-0.0005f, 0.25f , 1.001f, 0.25f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 400);
		tmp2.parent = MyTerrain.myT;
		background1_GO = tmp2.gameObject;
		background1_GO.AddComponent<moveBackground>();
		background1_GO.GetComponent<moveBackground>().Mystart(1024f * background1_GO.transform.localScale.x, 1024f * background1_GO.transform.localScale.x,1, 0.005f);
		t.gameObject.layer = 10;
		
		//background 8
		GUI3DLib.changeDepth(57);
		t = Instantiate(backGround8T) as Transform;
		tt = new Transform[4];
		tt = t.GetComponentsInChildren<Transform>();
		
		for(int i =0; i < t.transform.childCount +1;++i)
		{
			if(i != 0){
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
			}
			else{
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
				tt[i].Translate(0f, 0f, -200);
			}
		}
		Transform tmp3 = GUI3DLib.addGO(-0.0005f, 0.3f , 1.001f, 0.25f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 200);
		tmp3.parent = MyTerrain.myT;
		// Layers from backGround8T through backGround2T get no moveBackground component here.
		background1_GO = tmp3.gameObject;
		t.gameObject.layer = 10;
		
		//background 7
		GUI3DLib.changeDepth(56);
		t = Instantiate(backGround7T) as Transform;
		tt = new Transform[4];
		tt = t.GetComponentsInChildren<Transform>();
		
		for(int i =0; i < t.transform.childCount +1;++i)
		{
			if(i != 0){
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
			}
			else{
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
				tt[i].Translate(0f, 0f, -200);
			}
		}
		Transform tmp4 = GUI3DLib.addGO(-0.0005f, 0.3f , 1.001f, 0.25f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 200);
		tmp4.parent = MyTerrain.myT;
		background1_GO = tmp4.gameObject;
		t.gameObject.layer = 10;
		
		
		//background 6
		GUI3DLib.changeDepth(55);
		t = Instantiate(backGround6T) as Transform;
		tt = new Transform[4];
		tt = t.GetComponentsInChildren<Transform>();
		
		for(int i =0; i < t.transform.childCount +1;++i)
		{
			if(i != 0){
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
			}
			else{
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
				tt[i].Translate(0f, 0f, -200);
			}
		}
		Transform tmp5 = GUI3DLib.addGO(-0.0005f, 0.35f , 1.001f, 0.2f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 200);
		tmp5.parent = MyTerrain.myT;
		background1_GO = tmp5.gameObject;
		t.gameObject.layer = 10;
		
		
		//background 5
		GUI3DLib.changeDepth(54);
		t = Instantiate(backGround5T) as Transform;
		tt = new Transform[4];
		tt = t.GetComponentsInChildren<Transform>();
		
		for(int i =0; i < t.transform.childCount +1;++i)
		{
			if(i != 0){
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
			}
			else{
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
				tt[i].Translate(0f, 0f, -200);
			}
		}
		Transform tmp6 = GUI3DLib.addGO(0.1f, 0.25f , 0.8f, 0.4f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 200);
		tmp6.parent = MyTerrain.myT;
		background1_GO = tmp6.gameObject;
		t.gameObject.layer = 10;
		
		
		//background 4
		GUI3DLib.changeDepth(53);
		t = Instantiate(backGround4T) as Transform;
		tt = new Transform[4];
		tt = t.GetComponentsInChildren<Transform>();
		
		for(int i =0; i < t.transform.childCount +1;++i)
		{
			if(i != 0){
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
			}
			else{
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
				tt[i].Translate(0f, 0f, -200);
			}
		}
		Transform tmp7 = GUI3DLib.addGO(-0.0005f, 0.4f , 1.001f, 0.3f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 200);
		tmp7.parent = MyTerrain.myT;
		background1_GO = tmp7.gameObject;
		t.gameObject.layer = 10;
		
		//background 3
		GUI3DLib.changeDepth(52);
		t = Instantiate(backGround3T) as Transform;
		tt = new Transform[4];
		tt = t.GetComponentsInChildren<Transform>();
		
		for(int i =0; i < t.transform.childCount +1;++i)
		{
			if(i != 0){
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
			}
			else{
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
				tt[i].Translate(0f, 0f, -200);
			}
		}
		Transform tmp8 = GUI3DLib.addGO(-0.0005f, -0.05f, 1.001f, 0.85f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 200);
		tmp8.parent = MyTerrain.myT;
		background1_GO = tmp8.gameObject;
		t.gameObject.layer = 10;
		
		//background 2
		GUI3DLib.changeDepth(51);
		t = Instantiate(backGround2T) as Transform;
		tt = new Transform[4];
		tt = t.GetComponentsInChildren<Transform>();
		
		for(int i =0; i < t.transform.childCount +1;++i)
		{
			if(i != 0){
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
			}
			else{
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
				tt[i].Translate(0f, 0f, -200);
			}
		}
		Transform tmp9 = GUI3DLib.addGO(-0.0005f, 0.2f , 1.001f, 0.4f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 200);
		tmp9.parent = MyTerrain.myT;
		background1_GO = tmp9.gameObject;
		t.gameObject.layer = 10;
		
		//background 1
		GUI3DLib.changeDepth(50);
		t = Instantiate(backGround1T) as Transform;
		tt = new Transform[4];
		tt = t.GetComponentsInChildren<Transform>();
		
		for(int i =0; i < t.transform.childCount +1;++i)
		{
			if(i != 0){
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
			}
			else{
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
				tt[i].Translate(0f, 0f, -200);
			}
		}
		Transform tmp10 = GUI3DLib.addGO(-0.0005f, 0.3f , 1.001f, 0.3f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 200);
		tmp10.parent = MyTerrain.myT;
		background1_GO = tmp10.gameObject;
		background1_GO.AddComponent<moveBackground>();
		background1_GO.GetComponent<moveBackground>().Mystart(1024f * background1_GO.transform.localScale.x, 1024f * background1_GO.transform.localScale.x,1, 0.0025f);
		t.gameObject.layer = 10;
		
		//background 0
		GUI3DLib.changeDepth(49);
		t = Instantiate(backGround0T) as Transform;
		tt = new Transform[4];
		tt = t.GetComponentsInChildren<Transform>();
		
		for(int i =0; i < t.transform.childCount +1;++i)
		{
			if(i != 0){
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
			}
			else{
				ModifyMesh.ChangePivotPoint (tt[i].GetComponent<MeshFilter>().mesh, new Vector3 (0f, 0f, -200));
				tt[i].Translate(0f, 0f, -200);
			}
		}
		Transform tmp11 = GUI3DLib.addGO(-0.0005f, 0.15f , 1.001f, 0.3f,t);// 左下角的点为起点，后面两个是宽高
		t.Translate(0f, 0f, 200);
		tmp11.parent = MyTerrain.myT;
		background1_GO = tmp11.gameObject;
		background1_GO.AddComponent<moveBackground>();
		background1_GO.GetComponent<moveBackground>().Mystart(1024f * background1_GO.transform.localScale.x, 1024f * background1_GO.transform.localScale.x, 1f, 0.0025f);
		
		t.gameObject.layer = 10;
		GUI3DLib.changeDepth(5);
	}
	
	/// <summary>
	/// Runs as a handler of UpdateControl.myEvent and removes itself from that event when braking
	/// finishes.
	/// </summary>
	protected override void _UpdateMove ()
	{
		_movedTime += Time.deltaTime;	//move time
		
		//check per move end 
		if (_movedTime > MyTerrain.timePerMove)
		{		
			MyTerrain.moveSpeed -= MyTerrain.oMoveSpeed * Time.deltaTime;
			
			// On stopping, the speed is restored for the next run before the handler detaches and
			// EnterBattleZone is called; the return skips scrolling for this frame.
			if(MyTerrain.moveSpeed <= 0)
			{
				MyTerrain.moveSpeed = MyTerrain.oMoveSpeed;
				UpdateControl.myEvent -= _UpdateMove;
				Labyrinth.instance.EnterBattleZone(true);
				return;
			}
		}
		
		for (int i = 0; i < 4; i++) {			
			floor_T [i].position = new Vector3(floor_T[i].position.x, floor_T[i].position.y, floor_T[i].position.z - MyTerrain.moveSpeed * Time.deltaTime);
		}
		// -16.4955 is the first start z, 3.2845, minus one spacing of 19.78. A segment is recycled
		// once it is a full segment behind that start, and it is placed 19.78 ahead of the current
		// farthest one.
		if (floor_T[_lowestFloorID].position.z < -16.4955f)
		{
			floor_T[_lowestFloorID].position = new Vector3 (floor_T[_highestFloorID].position.x, floor_T[_highestFloorID].position.y, floor_T[_highestFloorID].position.z + 19.78f);
			
			// Advances both ring indices with wrap-around so the recycled segment becomes the
			// farthest. For example, lowest 3 becomes 0 with highest 3, and lowest 1 becomes 2
			// with highest 1.
			if (++_lowestFloorID == 4)
				_lowestFloorID = 0;
			
			if (_lowestFloorID == 0)
				_highestFloorID = 3;
			else
				_highestFloorID = _lowestFloorID - 1;
		}
	
	}
}
