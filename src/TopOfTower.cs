/*
 * Builds and runs the scrolling scene for the top of the tower. Create stacks layered background
 * quads, a large enemy picture and a fog layer under MyTerrain.myT, then CreateRoad lays four road
 * segments under one root and starts the road alpha pulse and the word particles. Per-frame work
 * runs through handlers added to and removed from UpdateControl.myEvent, so each effect lasts only
 * while it is subscribed. _UpdateMove scrolls and recycles the segments, then slows to a stop and
 * either enters the battle zone or, on the last zone with a fake enemy, runs BigBossEffect, which
 * tilts the road, lowers the terrain and hands the big picture to the battle enemy through
 * SwapBoss.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TopOfTower : RepeatTerrain
{
	public Transform backGround1T, backGround2T, backGround3T, backGround5T, backGround7T, backGround8T;
	public Transform background1_T, background2_T, background3_T, background5_T, background7_T;
	/// <summary>
	/// Empty root that parents all four road segments, so tilting it rotates the whole road at
	/// once; it sits at floor 0's position, so rotations pivot there.
	/// </summary>
	private Transform roadPerfeb;
	public Transform bigEnemy_T;
	public Renderer bigEnemy_R, fog_R;
	private float speed;
	/// <summary>
	/// Resting Y of each player monster, by index in Labyrinth.LevelPlayerMonster; IconDown and
	/// IconUp move the monsters relative to these.
	/// </summary>
	private float[] playerMonsterY;
	private float playerMonsterZ;
	private bool setY;
	private bool fadeOut;
	private float width, height;
	/// <summary>
	/// Lerp rates that ramp from 0 toward 1 (speedByRoad) or are forced to 2 (speedByIcon in
	/// IconUp), reset to 0 whenever the matching animation finishes a phase.
	/// </summary>
	private float speedByRoad, speedByIcon;

	public Material road_Mat;
	public Transform aniParentT;
	public Texture2D[] wordTex;

	private Transform[] wordT = new Transform[4];

	private TopTowerRoadParticle[] roadParticle;


	// Use this for initialization
	protected void CreateRoad ()
	{
		// Four segments spaced 12.115 apart in z; index 3 starts farthest away, hence
		// _highestFloorID = 3.
		floor_T = new Transform[4];
		_highestFloorID = 3;

		roadPerfeb = new GameObject ().transform;
		roadPerfeb.parent = MyTerrain.myT;

		for (int i = 0; i < 4; i++) {
			floor_T [i] = Instantiate (roadPrefab, new Vector3 (-10, 8, 3.2845f + 12.115f * i), Quaternion.Euler (-90, 0, 0)) as Transform;

			Mesh m = floor_T [i].GetComponentsInChildren<MeshFilter> () [0].mesh;
			// The second entry of GetComponentsInChildren is the first child, since index 0 is the
			// root itself.
			floor_T [i].GetComponentsInChildren<Transform> () [1].localPosition += new Vector3 (0, -120.22612f, 0);
			ModifyMesh.ChangePivotPoint (m, new Vector3 (0, -200, 0));
			floor_T [i].localScale = new Vector3 (0.075f, 0.075f, 0.3f);
			// The root is placed before any segment is parented, so the first segment's world
			// position becomes the pivot of the whole road.
			if (i == 0)
				roadPerfeb.position = floor_T [0].position;
			floor_T [i].parent = roadPerfeb;
		}

		road_Mat.color = new Color (1, 1, 1, 0.4f);
		// The road alpha pulse runs every frame until OnDestroy removes it.
		UpdateControl.myEvent += UpdateRoad;
		InitParticle ();

		// A normal stage whose floor has no next floor switches Labyrinth to the fake-enemy path
		// that SetTower and _UpdateMove check.
		if (Game.runtimeData.currentFloor.stage.type == Stage.Type.NORMAL && Game.runtimeData.currentFloor.nextFloor == null)
			Labyrinth.usingFakeEnemy = true;
	}

	#region implemented abstract members of MyTerrain

	public override void Create ()
	{
		// oMoveSpeed keeps the starting speed so _UpdateMove can brake against it and restore it
		// afterwards.
		MyTerrain.moveSpeed = 5f;
		MyTerrain.oMoveSpeed = MyTerrain.moveSpeed;

		//fog.
		LabyrinthCamera.thisCamera.farClipPlane = 600;
		RenderSettings.fog = true;
		RenderSettings.fogColor = new Color (1f / 255f * 1, 1f / 255f * 6, 1f / 255f * 2);
		RenderSettings.fogStartDistance = 13;
		RenderSettings.fogEndDistance = 30;

		GameObject roadGO = null;

		towerZDifference = 3;

		// Each background layer is added right after a changeDepth call, so the order of these
		// blocks decides which depth each layer gets.
		GUI3DLib.changeDepth (54);
		Transform bg = (Transform)Instantiate (backGround8T);
		// The pivot change along z is paired with the opposite Translate a few lines down.
		ModifyMesh.ChangePivotPoint (bg.GetComponent<MeshFilter> ().mesh, new Vector3 (0, 0, -420));
		Transform bgT = GUI3DLib.addGOByWidth (-0.0005f, -0.05f, 1.001f, 0.66666f, bg);
		bg.Translate (0, 0, 420);
		bgT.parent = MyTerrain.myT;

		GUI3DLib.changeDepth (62);
		bg = (Transform)Instantiate (backGround7T);
		Transform[] tArray= new Transform[4];
		tArray = bg.GetComponentsInChildren<Transform> ();
		// tArray[0] is the root, so childCount + 1 entries cover the root plus its children; only
		// the root is also moved back by 400.
		for (int i=0; i<bg.transform.childCount+1; i ++) {
			if (i != 0)
				ModifyMesh.ChangePivotPoint (tArray [i].GetComponent<MeshFilter> ().mesh, new Vector3 (0, 0, -400));
			else {
				ModifyMesh.ChangePivotPoint (tArray [i].GetComponent<MeshFilter> ().mesh, new Vector3 (0, 0, -400));
				tArray [i].Translate (0, 0, 400);
			}
		}

		bgT = GUI3DLib.addGOByWidth (-0.0005f, -0.05f, 1.001f, 0.66666f, bg);
		bg.Translate (0, 0, 400);
		bgT.parent = MyTerrain.myT;
		background7_T = bgT;
		roadGO = background7_T.gameObject;
		roadGO.AddComponent<moveBackground> ();
		// The width passed in scales 1280 by the layer's own x scale.
		roadGO.GetComponent<moveBackground> ().Mystart (1280 * roadGO.transform.localScale.x, 1280 * roadGO.transform.localScale.x, 1, 0.025f);
		bg.gameObject.layer = 10;

		GUI3DLib.changeDepth (58);
		bg = (Transform)Instantiate (backGround5T);
		bgT = GUI3DLib.addGOByWidth (-0.0005f, -0.05f, 1.001f, 0.66666f, bg);
		bgT.parent = MyTerrain.myT;
		background5_T = bgT;

		GUI3DLib.changeDepth (54);
		bg = (Transform)Instantiate (backGround3T);
		bgT = GUI3DLib.addGOByWidth (-0.0005f, -0.05f, 1.001f, 0.66666f, bg);
		bgT.parent = MyTerrain.myT;
		background3_T = bgT;

		GUI3DLib.changeDepth (52);
		// width and height are filled in by DrawGUIEnemy through the ref arguments.
		bg = Labyrinth.DrawGUIEnemy (450, ref width, ref height, 1f);
		bg.gameObject.layer = 10;
		bgT = GUI3DLib.addGOByWidth (-0.0005f, -0.05f, 1.001f, 0.66666f, bg);
		bgT.eulerAngles = new Vector3 (0, 0, 0);

		bigEnemy_T = bgT;
		bigEnemy_R = bgT.renderer;
		// Red starts at 0.35; EnemyFadeIn later raises it to 1.
		bigEnemy_R.material.color = new Color (0.35f, 1f, 1f, 1f);
		ModifyMesh.ChangePivotPoint (bg.GetComponent<MeshFilter> ().mesh, new Vector3 (0, 0.21f, 0));
		// Euler angles are zeroed before the pivot change and the 10 degree tilt applied after it,
		// the same order used for the fog layer and backGround1T below.
		bgT.eulerAngles = new Vector3 (10, 0, 0);
		bgT.parent = MyTerrain.myT;
		bigEnemy_T = bgT;

		GUI3DLib.changeDepth (50);
		bg = (Transform)Instantiate (backGround2T);
		bgT = GUI3DLib.addGOByWidth (-0.0005f, -0.05f, 1.001f, 0.66666f, bg);
		bgT.parent = MyTerrain.myT;
		bgT.eulerAngles = new Vector3 (0, 0, 0);
		fog_R = bgT.renderer;
		ModifyMesh.ChangePivotPoint (bgT.GetComponent<MeshFilter> ().mesh, new Vector3 (0, 100, 0));
		bgT.eulerAngles = new Vector3 (10, 0, 0);
		background2_T = bgT;

		GUI3DLib.changeDepth (49);
		bg = (Transform)Instantiate (backGround1T);
		bgT = GUI3DLib.addGOByWidth (-0.0005f, -0.05f, 1.001f, 0.66666f, bg);
		bgT.parent = MyTerrain.myT;
		background1_T = bgT;
		MyTerrain.myT.Translate (0, 7, 0);
		bgT.eulerAngles = new Vector3 (0, 0, 0);
		ModifyMesh.ChangePivotPoint (bgT.GetComponent<MeshFilter> ().mesh, new Vector3 (0, -100, 0));
		bgT.eulerAngles = new Vector3 (10, 0, 0);

		MyTerrain.myT.localScale = new Vector3 (1.1f, 1.1f, 1);
		CreateRoad ();

		// Depth drops to 5 for whatever is added after the scene is built.
		GUI3DLib.changeDepth (5);
		CoroutineControl.instance.StartCoroutine (SetTower ());
	}

	IEnumerator SetTower ()
	{
		// Waiting zero seconds still defers the rest to a later frame, so the player monsters
		// exist before their positions are read.
		yield return new WaitForSeconds (0);
		playerMonsterY = new float[Labyrinth.LevelPlayerMonster.Count];
		// Needs at least one player monster, since index 0 is read; its z serves as the common z
		// for all of them.
		playerMonsterZ = Labyrinth.LevelPlayerMonster[0].myT.position.z;
		for (int i=0; i<Labyrinth.LevelPlayerMonster.Count; i++)
			playerMonsterY [i] = Labyrinth.LevelPlayerMonster [i].myT.position.y;

		// Here the scene starts already in the pose BigBossEffect would end in: road tilted,
		// terrain at -25.19, enemy at full colour.
		if (Labyrinth.protectedData.currentBattleZoneIndex + 1 >= Labyrinth.protectedData.totalBattleZone
		   && Labyrinth.usingFakeEnemy) {
			roadPerfeb.eulerAngles = new Vector3 (45, 0, 0);
			MyTerrain.myT.position = new Vector3 (MyTerrain.myT.position.x, -25.19f, MyTerrain.myT.position.z);
			bigEnemy_R.material.color = new Color (1, 1, 1, 1);
			fog_R.material.color = new Color (1, 1, 1, 0.35f);
			// The boss picture is handed over as soon as the battle zone is entered, since
			// BigBossEffect does not run on this path.
			SkillInstance.enterBattleZoneEvent += () => {
				SwapBoss ();
			};

			// Hard-coded slope layout: going 1, 2, 3, 0 each step is about (-7.75, +9.32) in y and
			// z, which is 12.115 long, the same spacing as on the flat road.
			floor_T [0].position = new Vector3 (-10, -11.16812f, 26.33622f);
			floor_T [0].eulerAngles = new Vector3 (309.7444f, 0, 0);
			floor_T [1].position = new Vector3 (-10, 12.06959f, -1.609622f);
			floor_T [1].eulerAngles = new Vector3 (309.7444f, 0, 0);
			floor_T [2].position = new Vector3 (-10, 4.323689f, 7.705659f);
			floor_T [2].eulerAngles = new Vector3 (309.7444f, 0, 0);
			floor_T [3].position = new Vector3 (-10, -3.422211f, 17.02093f);
			floor_T [3].eulerAngles = new Vector3 (309.7444f, 0, 0);
		}
	}

	/// <summary>
	/// Eases every player monster 1.4 down and 5 forward; speedByIcon climbs 2 per second up to 1.
	/// </summary>
	private void IconDown ()
	{		
		if (speedByIcon < 1)
			speedByIcon += Time.deltaTime * 2;

		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i ++) {
			Labyrinth.LevelPlayerMonster [i].myT.position = Vector3.Lerp (Labyrinth.LevelPlayerMonster [i].myT.position,
			                                                             new Vector3 (Labyrinth.LevelPlayerMonster [i].myT.position.x,
			             playerMonsterY [i] - 1.4f, playerMonsterZ + 5),
			                                                             Time.deltaTime * speedByIcon);

			// The Lerp only approaches the target, so a monster within 0.05 of it is snapped onto
			// it; the handler is removed once the last monster snaps.
			if (Labyrinth.LevelPlayerMonster [i].myT.position.y <= playerMonsterY [i] - 1.35f) {
				Labyrinth.LevelPlayerMonster [i].myT.position = new Vector3 (Labyrinth.LevelPlayerMonster [i].myT.position.x,
				                                                            playerMonsterY [i] - 1.4f, playerMonsterZ + 5);
				if (i == Labyrinth.LevelPlayerMonster.Count - 1) {
					UpdateControl.myEvent -= IconDown;
					speedByIcon = 0;
				}
			}
		}
	}

	/// <summary>
	/// Reverse of IconDown, back to the stored Y and playerMonsterZ at a fixed rate of 2.
	/// </summary>
	private void IconUp ()
	{
		if (speedByIcon < 1)
			speedByIcon = 2;

		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i ++) {
			Labyrinth.LevelPlayerMonster [i].myT.position = Vector3.Lerp (Labyrinth.LevelPlayerMonster [i].myT.position,
			                                                             new Vector3 (Labyrinth.LevelPlayerMonster [i].myT.position.x,
			             playerMonsterY [i], playerMonsterZ),
			                                                             Time.deltaTime * speedByIcon);
			
			if (Labyrinth.LevelPlayerMonster [i].myT.position.y >= playerMonsterY [i]-0.01f) {
				Labyrinth.LevelPlayerMonster [i].myT.position = new Vector3 (Labyrinth.LevelPlayerMonster [i].myT.position.x,
				                                                            playerMonsterY [i], playerMonsterZ);
				if (i == Labyrinth.LevelPlayerMonster.Count-1) {
					UpdateControl.myEvent -= IconUp;
					speedByIcon = 0;
				}
			}
		}
	}

	/// <summary>
	/// Pulses road alpha between 0.4 and 0.75: it eases up until above 0.73, flips, eases down
	/// until below 0.42, and flips again, restarting the speed ramp (0 to 1 over half a second) at
	/// each flip.
	/// </summary>
	public void UpdateRoad ()
	{
		if (speedByRoad < 1)
			speedByRoad += Time.deltaTime * 2;

		if (fadeOut == false) {
			road_Mat.color = Color.Lerp (road_Mat.color, new Color (1, 1, 1, 0.75f), Time.deltaTime * speedByRoad);
			if (road_Mat.color.a > 0.73f) {
				fadeOut = true;
				speedByRoad = 0;
			}
		} else {
			road_Mat.color = Color.Lerp (road_Mat.color, new Color (1, 1, 1, 0.4f), Time.deltaTime * speedByRoad);
			if (road_Mat.color.a < 0.42f) {
				fadeOut = false;
				speedByRoad = 0;
			}
		}
	}

	private void EnemyFadeIn ()
	{
		// Red rises 0.7/6 per second, so from 0.35 it takes about 5.6 seconds to reach 1; fog
		// alpha falls at the same rate.
		bigEnemy_R.material.color += new Color (0.7f * Time.deltaTime / 6f, 0, 0, 0);
		fog_R.material.color -= new Color (0, 0, 0, Time.deltaTime * 0.7f / 6);

		if (bigEnemy_R.material.color.r >= 1) {
			// Only when both fades are done are the colours snapped to their end values and the
			// handler removed.
			if (fog_R.material.color.a <= 0.3f) {
				bigEnemy_R.material.color = new Color (1, 1, 1, 1);
				fog_R.material.color = new Color (1, 1, 1, 0.3f);

				UpdateControl.myEvent -= EnemyFadeIn;
			}
		}
	}

	/// <summary>
	/// Scrolls the road each frame; once _movedTime passes MyTerrain.timePerMove it brakes and ends
	/// the move.
	/// </summary>
	protected override void _UpdateMove ()
	{
		_movedTime += Time.deltaTime;
		if (_movedTime > MyTerrain.timePerMove) {
			// setY makes this block run once per move: resting Y values are recaptured and, on the
			// last zone with a fake enemy, the enemy fade and icon drop begin.
			if (setY == false) {
				for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i ++)
					playerMonsterY [i] = Labyrinth.LevelPlayerMonster [i].myT.position.y;
				setY = true;

				if (Labyrinth.protectedData.currentBattleZoneIndex == Labyrinth.protectedData.totalBattleZone
				    && Labyrinth.usingFakeEnemy) {
					UpdateControl.myEvent += EnemyFadeIn;

					for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i ++) {
						Labyrinth.LevelPlayerMonster [i].myT.Translate (0, 0, 5);
					}
					UpdateControl.myEvent += IconDown;
				}
			}

			// Braking subtracts oMoveSpeed per second, so the road stops about one second after
			// braking starts (5 to 0 at 5 per second).
			MyTerrain.moveSpeed -= MyTerrain.oMoveSpeed * Time.deltaTime;
			if (MyTerrain.moveSpeed <= 0) {
				setY = false;
				MyTerrain.moveSpeed = MyTerrain.oMoveSpeed;
				// Speed is restored and this handler removed, so the next move starts at full
				// speed only when it is subscribed again.
				UpdateControl.myEvent -= _UpdateMove;

				if (Labyrinth.protectedData.currentBattleZoneIndex == Labyrinth.protectedData.totalBattleZone
				    && Labyrinth.usingFakeEnemy)
					CoroutineControl.instance.StartCoroutine (DelayStartBigBossEffect ());
				else
					Labyrinth.instance.EnterBattleZone (true);
				return;
			}
		}

		for (int i = 0; i < 4; i++) {
			floor_T [i].position = new Vector3 (floor_T [i].position.x, floor_T [i].position.y,
			                                    floor_T [i].position.z - MyTerrain.moveSpeed * Time.deltaTime);
		}

		// -8.8305 is 3.2845 - 12.115, so a segment recycles after moving one full spacing past
		// floor 0's start, and is placed 12.115 beyond the current highest.
		if (floor_T [_lowestFloorID].position.z < -8.8305f) {
			floor_T [_lowestFloorID].position = new Vector3 (floor_T [_highestFloorID].position.x, floor_T [_highestFloorID].position.y,
			                                                 floor_T [_highestFloorID].position.z + 12.115f);

			// Both ids rotate through 0 to 3: for example lowest 0 becomes 1 and highest becomes
			// 0, the segment just moved.
			_lowestFloorID++;
			if (_lowestFloorID == 4)
				_lowestFloorID = 0;

			if (_lowestFloorID == 0)
				_highestFloorID = 3;
			else
				_highestFloorID = _lowestFloorID - 1;
		}
	}

	IEnumerator DelayStartBigBossEffect ()
	{
		yield return new WaitForSeconds (0.4f);
		// Detaching the road keeps it from following the terrain as BigBossEffect lowers
		// MyTerrain.myT.
		roadPerfeb.parent = null;
		UpdateControl.myEvent += BigBossEffect;
	}

	public void BigBossEffect ()
	{
		// speed climbs 0.3 per second and stops once it reaches 0.7, so the motion starts slow and
		// gathers pace.
		if (speed < 0.7f)
			speed += 0.3f * Time.deltaTime;

		roadPerfeb.eulerAngles = Vector3.Lerp (roadPerfeb.eulerAngles, new Vector3 (40, 0, 0), Time.deltaTime * speed);
		MyTerrain.myT.position = Vector3.Lerp (MyTerrain.myT.position, new Vector3 (MyTerrain.myT.position.x, -25.19f, MyTerrain.myT.position.z), 
		                                       Time.deltaTime * speed);

		background1_T.localPosition = Vector3.Lerp (background1_T.localPosition, new Vector3 (background1_T.localPosition.x, 19f, 
		                                                                                     background1_T.localPosition.z), Time.deltaTime * speed);
		background5_T.localPosition = Vector3.Lerp (background5_T.localPosition, new Vector3 (background5_T.localPosition.x, 8.75f, 
		                                                                                     background5_T.localPosition.z), Time.deltaTime * speed);
		background7_T.localPosition = Vector3.Lerp (background7_T.localPosition, new Vector3 (background7_T.localPosition.x, -56,
		                                                                                     background7_T.localPosition.z), Time.deltaTime * speed);
		bigEnemy_T.localPosition = Vector3.Lerp (bigEnemy_T.localPosition, new Vector3 (bigEnemy_T.localPosition.x, 15.77f,
		                                                                               bigEnemy_T.localPosition.z), Time.deltaTime * speed);

		// The Lerp toward -25.19 never quite arrives, so -25 is the finishing threshold.
		if (MyTerrain.myT.position.y < -25) {
			Labyrinth.instance.EnterBattleZone (true);
			UpdateControl.myEvent -= BigBossEffect;
			UpdateControl.myEvent += IconUp;
			SwapBoss ();

			AudioController.bgm.Play (Game.runtimeData.currentFloor.bossMusic);
		}
	}

	/// <summary>
	/// Makes the big picture stand in for the battle enemy: the enemy's own texture becomes a
	/// single transparent pixel and its shadow is hidden.
	/// </summary>
	void SwapBoss ()
	{
		Texture2D t = new Texture2D (1, 1);
		t.SetPixel (0, 0, new Color (0, 0, 0, 0));
		t.Apply ();
		// sharedMaterial changes the material asset, so every renderer using it shows the
		// transparent texture.
		Labyrinth.BattleZoneEnemy [0].myR.sharedMaterial.mainTexture = t;
		Labyrinth.BattleZoneEnemy [0].shadowGO.SetActive (false);
		bigEnemy_R.sharedMaterial.shader = Labyrinth.BattleZoneEnemy [0].myR.sharedMaterial.shader;
		// After this, code that works on the enemy's myR works on the big picture.
		Labyrinth.BattleZoneEnemy [0].myR = bigEnemy_R;
		GameObject holder = new GameObject ();
		Transform holderT = holder.transform;
		// The holder copies the picture's current parent pose, so the picture keeps its world
		// placement while following monsterFaceT.
		holderT.position = bigEnemy_T.parent.position;
		holderT.rotation = bigEnemy_T.parent.rotation;
		holderT.localScale = bigEnemy_T.parent.localScale;
		holderT.parent = Labyrinth.BattleZoneEnemy [0].monsterFaceT;
		bigEnemy_T.parent = holderT;

		Labyrinth.BattleZoneEnemy [0].dieEvent += EnemyDie;
	}

	/// <summary>
	/// Returns the picture to the terrain so it is not left under the dying enemy; a destroyed
	/// Transform compares equal to null, which skips it.
	/// </summary>
	void EnemyDie (EnemyInstance ei = null)
	{
		if (bigEnemy_T != null)
			bigEnemy_T.parent = MyTerrain.myT;
	}

	#endregion

	void OnDestroy ()
	{
		UpdateControl.myEvent -= UpdateRoad;

		// The road root may have been detached from the terrain, so it is destroyed explicitly.
		Destroy (roadPerfeb.gameObject);
		RenderSettings.fogStartDistance = 20;
		RenderSettings.fogEndDistance = 40;
	}

	private void InitParticle ()
	{
		Texture2D texForAtlas = new Texture2D (256, 256);
		// Packs the word textures with 2 pixels of padding; the returned rects are in UV space.
		// TopTowerRoadParticle.Init reads rects 0 to 3, so at least four textures are needed.
		Rect[] atlasRect = texForAtlas.PackTextures (wordTex, 2);
		Material aniMat = new Material (ShaderLib.instance.vertexTex2Side);
		aniMat.mainTexture = texForAtlas;
		// One particle set per road segment, all sharing the one atlas material.
		roadParticle = new TopTowerRoadParticle[floor_T.Length];
		for (int i = 0; i < floor_T.Length; i++) {
			roadParticle [i] = new TopTowerRoadParticle ().Init (aniMat, atlasRect, floor_T [i], aniParentT);
		}
	}
}

/// <summary>
/// Plain class, not a MonoBehaviour, so its coroutines run on CoroutineControl.instance.
/// </summary>
public class TopTowerRoadParticle
{
	private const float playSpeed = 0.5f;
	private const int maxNumOfParticle = 5;
	private Transform[] wordT = new Transform[4];
	private Transform[] wordParentT = new Transform[4];
	private Animation[] ani = new Animation[4];
	private Vector3[] rotationVelocity = new Vector3[4];
	private Animate_AlphaVertex[] aniFade = new Animate_AlphaVertex[4];
	/// <summary>
	/// Candidate local spots on a road segment, one group per word slot (10, 3, 12 and 12 points);
	/// only x and y are used.
	/// </summary>
	private Vector3[][] particleStartPosition = 
		new Vector3[][] { 
				new Vector3[] {
				new Vector3 (-43.23334f, 47.6177f, -2.085061f),
				new Vector3 (32.90945f, 47.43021f, -2.085061f),
				new Vector3 (-35.9191f, 31.30148f, -2.085062f),
				new Vector3 (40.22367f, 31.30148f, -2.085062f),
				new Vector3 (-55.61122f, 8.796211f, -2.085062f),
				new Vector3 (-42.99622f, -34.23307f, -2.085063f),
				new Vector3 (33.03502f, -34.23308f, -2.085063f),
				new Vector3 (-35.6919f, -50.66782f, -2.085064f),
				new Vector3 (40.33932f, -50.66783f, -2.085064f),
				new Vector3 (-55.61275f, -72.74682f, -2.085065f)
			},
				new Vector3[] {
				new Vector3 (-69.47739f, 66.8737f, -2.08506f),
				new Vector3 (67.88094f, 75.56023f, -2.08506f),
				new Vector3 (-69.47832f, -14.60258f, -2.085063f),
			},
				new Vector3[] {
				new Vector3 (28.2208f, -7.317709f, -2.085062f),
				new Vector3 (-47.28236f, 74.48521f, -2.08506f),
				new Vector3 (28.41039f, 74.48528f, -2.08506f),
				new Vector3 (-53.16784f, 34.46418f, -2.085061f),
				new Vector3 (-28.84127f, 22.10474f, -2.085062f),
				new Vector3 (47.08123f, 22.10474f, -2.085062f),
				new Vector3 (-47.47864f, -7.126389f, -2.085063f),
				new Vector3 (60.0292f, -21.64391f, -2.085063f),
				new Vector3 (-71.20465f, -35.22401f, -2.085064f),
				new Vector3 (-52.94233f, -47.25045f, -2.085064f),
				new Vector3 (-28.52666f, -59.54403f, -2.085064f),
				new Vector3 (47.2734f, -59.32245f, -2.085064f)
			},
				new Vector3[] {
				new Vector3 (40.94447f, 61.04826f, -2.085061f),
				new Vector3 (-35.0177f, 61.23819f, -2.085061f),
				new Vector3 (-57.61643f, 24.39657f, -2.085062f),
				new Vector3 (-41.47451f, 16.23067f, -2.085062f),
				new Vector3 (34.67754f, 16.23068f, -2.085062f),
				new Vector3 (66.40309f, 8.383423f, -2.085062f),
				new Vector3 (40.71036f, -20.16408f, -2.085063f),
				new Vector3 (-35.11887f, -20.16409f, -2.085063f),
				new Vector3 (-57.24319f, -57.09748f, -2.085064f),
				new Vector3 (-41.36363f, -65.48335f, -2.085064f),
				new Vector3 (34.74261f, -64.97861f, -2.085064f),
				new Vector3 (65.94149f, -73.08686f, -2.085065f)
			}
		};

	public TopTowerRoadParticle Init (Material mat, Rect[] uvRect, Transform roadT, Transform aniParentT)
	{
		for (int i = 0; i < particleStartPosition.Length; i++) {
			// The int overload of Random.Range excludes the maximum, so this is always a valid
			// index.
			int ran = UnityEngine.Random.Range (0, particleStartPosition [i].Length);
			this.wordParentT [i] = (Transform)UnityEngine.Object.Instantiate (aniParentT);
			this.wordParentT [i].parent = roadT;
			this.wordParentT [i].localPosition = new Vector3 (particleStartPosition [i] [ran].x, particleStartPosition [i] [ran].y, -0.1568343f);
			// The clone's first child carries the Animation; the word quad is parented to it so
			// the clip moves the word.
			Transform rotationParentT = this.wordParentT [i].GetComponentsInChildren<Transform> () [1];
			ani [i] = rotationParentT.animation;
			ani [i] ["topOfTowerParticel"].speed = playSpeed;
			wordT [i] = CreateRect.Create (0.7f, 0.7f, mat, 
			                               new Float4 (uvRect [i].x, uvRect [i].y, uvRect [i].width, uvRect [i].height), 8).transform;
			wordT [i].parent = rotationParentT;
			wordT [i].localPosition = Vector3.zero;
			aniFade [i] = wordT [i].gameObject.AddComponent<Animate_AlphaVertex> ();
			// Words start invisible until StartPlay fades them in.
			aniFade [i].SetAlpha (0);
			CoroutineControl.instance.StartCoroutine (StartPlay (i));
		}

		return this;
	}

	IEnumerator StartPlay (int index)
	{
		// A random 0 to 20 second delay staggers the four slots so they do not play together.
		yield return new WaitForSeconds (UnityEngine.Random.Range (0f, 20f));
		// A destroyed Animation compares equal to null, which ends the chain.
		if (ani [index] != null) {
			int tmp = UnityEngine.Random.Range (0, particleStartPosition [index].Length);
			wordParentT [index].localPosition = new Vector3 (particleStartPosition [index] [tmp].x,
											 				 particleStartPosition [index] [tmp].y, -0.1568343f);
			aniFade [index].FadeIn (0.1f);
			CoroutineControl.instance.StartCoroutine (FadeOut (index));
			ani [index].Play ();
			CoroutineControl.instance.StartCoroutine (RePlay (index));
		}
	}

	IEnumerator RePlay (int index)
	{
		// Each replay comes 12 to 20 seconds after the last, while FadeOut starts 8 seconds after
		// each play and lasts 0.5, so a word has faded before it reappears.
		yield return new WaitForSeconds (UnityEngine.Random.Range (12f, 20f));
		if (ani [index] != null) {
			int tmp = UnityEngine.Random.Range (0, particleStartPosition [index].Length);
			wordParentT [index].localPosition = new Vector3 (particleStartPosition [index] [tmp].x,
				                                             particleStartPosition [index] [tmp].y, -0.1568343f);
			aniFade [index].FadeIn (0.1f);
			CoroutineControl.instance.StartCoroutine (FadeOut (index));
			ani [index].Play ();
			// Reschedules itself, so the cycle continues until the Animation is destroyed.
			CoroutineControl.instance.StartCoroutine (RePlay (index));
		}
	}

	IEnumerator FadeOut (int index)
	{
		yield return new WaitForSeconds (8);
		if (aniFade [index] != null) {
			aniFade [index].FadeOut (0.5f);
		}
	}
}
