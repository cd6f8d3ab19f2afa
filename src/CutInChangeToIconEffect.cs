/*
 * Moves this icon effect along a curved path onto the merged monster, then fades out the icons
 * being merged and fades the merged monster in. Awake copies its inputs from
 * MixMonstersAnimation.instance, so that object must exist first. After 0.3 seconds the motion
 * starts, and EndEffect runs at its end. UpdateIconColor1 and UpdateIconColor2 then run in turn on
 * UpdateControl.myEvent and share the time field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CutInChangeToIconEffect: MonoBehaviour {
	
	public static CutInChangeToIconEffect instance;
	public List<PlayerMonsterInstance> oldIcons;
	public int amount;
	
	public AnimationCurve curveX;
	public AnimationCurve curveY;
	public AnimationCurve curveZ;
	
	private int index; 
	public int[] _integrationIDs;
	
	void Awake()
	{
		instance=this;
		amount=MixMonstersAnimation.instance.monsterCount;
		oldIcons=MixMonstersAnimation.instance.oldIcons;
		// index selects the entry of Labyrinth.LevelPlayerMonster that the effect flies to and
		// later fades in.
		index=MixMonstersAnimation.instance.finalMonsterIndex;
		_integrationIDs = MixMonstersAnimation.instance.integrationIDs;
		StartCoroutine(AddAnimation());
	}

	IEnumerator AddAnimation()
	{
		yield return new WaitForSeconds(0.3f);
		// Over 0.85 seconds, x swings out to 4 and back before reaching the target monster, y dips
		// to -6, and z stays fixed.
		AniLib.Position_AniCurve(transform,
			new Keyframe[5]{
				new Keyframe(0, transform.position.x),
				new Keyframe(0.2f, 0.8f),
				new Keyframe(0.5f, 4f),
				new Keyframe(0.75f, 0f),
				new Keyframe(0.85f, Labyrinth.LevelPlayerMonster[index].myT.position.x)},
			new Keyframe[4]{
				new Keyframe(0, transform.position.y),
				new Keyframe(0.3f, -6f),
				new Keyframe(0.6f, 0f),
				new Keyframe(0.85f, Labyrinth.LevelPlayerMonster[index].myT.position.y)},
			new Keyframe[2]{
				new Keyframe(0, transform.position.z),
				new Keyframe(0.85f, transform.position.z)})
			.CreateEnd(0.85f,AniEndAction.doNothing,EndEffect);
	}
	
	private void EndEffect(Transform t)
	{
		for(int i=0;i<Labyrinth.LevelPlayerMonster.Count;i++)
		{
			if(i==index)
			{
				// A new material copy keeps the shader and alpha changes off any material shared
				// with other renderers. Alpha 0 hides the monster until UpdateIconColor2 fades it
				// in.
				Labyrinth.LevelPlayerMonster[i].playerMonsterR.material=new Material(Labyrinth.LevelPlayerMonster[i].playerMonsterR.material);
				Labyrinth.LevelPlayerMonster[i].playerMonsterR.material.shader=ShaderLib.monsterShader;
				Labyrinth.LevelPlayerMonster[i].playerMonsterR.material.color=new Color(1,1,1,0);
				break;
			}
		}
		
		for(int i=0;i<oldIcons.Count;i++)
		{
			for(int j=0;j<_integrationIDs.Length;j++)
			{
				// Only icons whose data id appears in _integrationIDs get the lerp shader, and
				// only those are faded later.
				if(_integrationIDs[j]==oldIcons[i].mData.id)
				{
					oldIcons[i].playerMonsterR.material= new Material(oldIcons[i].playerMonsterR.material);
					oldIcons[i].playerMonsterR.material.shader=ShaderLib.instance.Tex2WithAlphaMapWithLerpShape;
					break;
				}
			}
		}
		
		GameObject iconEffect = (GameObject)Instantiate(Resources.Load("CutIn/HitIconEffect"),
			                                                          transform.position + new Vector3(0,0,-1),
			                                                          Quaternion.identity) as GameObject;
		Destroy(iconEffect, 1.3f);
		UpdateControl.myEvent += UpdateIconColor1;
	}


	
	private float time;
	public void UpdateIconColor1(){
		// Scaled by 4, this phase lasts about 0.25 seconds. At time 0.5 a matching icon's color is
		// (1, 1, 0.95, 0.5).
		time += Time.deltaTime * 4;
		if (time < 1){
			for(int i=0;i<oldIcons.Count;i++)
			{
				for(int j=0;j<_integrationIDs.Length;j++)
				{
					if(_integrationIDs[j]==oldIcons[i].mData.id)
					{
						oldIcons[i].playerMonsterR.material.color 
							= new Color(1,1,1-0.1f*time,1-time);
						break;
					}
				}
			}
		}
		else{
			for(int i=0;i<Labyrinth.LevelPlayerMonster.Count;i++)
			{
				Labyrinth.LevelPlayerMonster[i].playerMonsterR.enabled=true;
				Labyrinth.LevelPlayerMonster[i].EnableOverrideSkillEffect();
			}
			for(int i=0;i<oldIcons.Count;i++)
			{
				oldIcons[i].Destroy();
			}
			
			
			GUILibObject.EnableGUIButton();
			
			GameObject effect2 = Instantiate(Resources.Load("CutIn/IconEffect2"), 
				transform.position + new Vector3(0,0,-1), Quaternion.Euler(-90f,0,0)) as GameObject;
			// The width follows the monster count, so 5 gives a scale of 1 and 3 gives 0.6.
			effect2.transform.localScale = new Vector3(amount/5.0f,1,1);
			effect2.particleSystem.Play();

			Destroy(effect2, 1.3f);

			// Resetting time lets UpdateIconColor2 start from alpha 0.
			time = 0;
			UpdateControl.myEvent -= UpdateIconColor1;
			UpdateControl.myEvent += UpdateIconColor2;
		}
	}
	
	public void UpdateIconColor2(){
		// Scaled by 2, this phase lasts about 0.5 seconds. Alpha rises with time and blue goes
		// from 0.9 to 1.
		time += Time.deltaTime * 2;
		if (time < 1){
			for(int i=0;i<Labyrinth.LevelPlayerMonster.Count;i++)
			{
				if(i==index)
				{
					Labyrinth.LevelPlayerMonster[i].playerMonsterR.material.color 
											= new Color(1,1,0.9f+0.1f*time,time);
					break;
				}
			}
			
		}
		else{
			for(int i=0;i<Labyrinth.LevelPlayerMonster.Count;i++)
			{
				if(i==index)
				{
					Labyrinth.LevelPlayerMonster[i].playerMonsterR.material.color = new Color(1,1,1,1);
					break;
				}
			}
			
			UpdateControl.myEvent -= UpdateIconColor2;
		}
	}
}
