/*
 * Keeps a boss cycling through a fixed list of elements. Every other attack turn of the boss is
 * skipped and counted; once the count reaches the configured number, a coroutine previews the next
 * element's icon, advances the index and recolours the enemy. A state effect object plays a
 * particle for the current element, and PlayParticleEffect switches it whenever the element
 * changes. The counter and index are written through the free-save event and reapplied by Load on
 * restore, in which case _Activate skips its own setup. The icon's fade-in and fade-out run as
 * per-frame handlers on UpdateControl that remove themselves.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SO_BossChangeElementContinuous : SkillOutcome {
	
	private readonly int[] _changeToThisElement;
	
	private readonly int _numRoundChangeElement;
	/// <summary>
	/// -1 means the index is not chosen yet; _Activate then picks the position of the enemy's
	/// current element, or 0.
	/// </summary>
	private int currentElementIndex = -1; 
	/// <summary>
	/// Counts skipped attack turns since the last change, and is reset to 0 only in the branch that
	/// switches the element.
	/// </summary>
	private int numTimeNotChangedElement;
	
	private GameObject elementState_Preb = Resources.Load("ElementStateEffect") as GameObject;
	private GameObject elementIcon_GO;
	private Transform elementIcon_T;
	private GameObject elementState_GO;
	private GameObject elementPlayParticle_GO;
	
	/// <summary>
	/// Child transforms of the state effect, indexed by element value in PlayParticleEffect; entry
	/// 0 is the root itself.
	/// </summary>
	private Transform[] elementStateParticle_T;
	
	private GameObject elementIcon_Preb = Resources.Load("ElementIcon") as GameObject;
	private GameObject changeElement_Preb = Resources.Load("groundImpact_1") as GameObject;
	
	private ParticleSystem element_PS;
	private tk2dSprite eI_tk2ds;
	
	/// <summary>
	/// Icon opacity, shared by the fade-in and fade-out handlers.
	/// </summary>
	float alpha;
	
	/// <summary>
	/// Flips on each attack by this boss; false means this turn is skipped.
	/// </summary>
	bool isAttackTurn;

	public SO_BossChangeElementContinuous(int[] changeToThisElement, int numRoundChangeElement)	{
		_changeToThisElement = changeToThisElement;
		_numRoundChangeElement = numRoundChangeElement;
		
		// These are hooked at construction rather than in _Activate, and Load unsubscribes itself
		// after its first call.
		RestoreGameplay.freeLoadEvent+=Load;
		RestoreGameplay.freeSaveEvent+=Save;
	}
	
	void Save(int[] saveArray, ref int saveArrayCounter)
	{
		// Writes four ints, two fixed header values and then the counter and the index, advancing
		// the shared cursor past them.
		saveArray[saveArrayCounter++] = 2;
		saveArray[saveArrayCounter++] = 1;
		saveArray[saveArrayCounter++] = numTimeNotChangedElement;
		saveArray[saveArrayCounter++] = currentElementIndex;
	}
	
	public void Load()
	{
		RestoreGameplay.freeLoadEvent-=Load;
		
		int[] loadArray = RestoreGameplay.GetFreeSaveData(UniqueFreeSaveID.SO_ChangeBossElementContinuous);
		
		// Null means nothing was saved for this outcome, so nothing is restored.
		if (loadArray == null)
		{
			return;
		}
		
		numTimeNotChangedElement = loadArray[0];
		currentElementIndex = loadArray[1];
		
		// Rebuilds the same state effect that _Activate creates outside a restore, then applies
		// the saved element to the enemy.
		elementState_GO = UnityEngine.Object.Instantiate(elementState_Preb,GUILib.cameraPosToGUICameraPos(BriviriaParticleBank.instance.EffectPos_T.position) + new Vector3(0,0,0),Quaternion.identity) as GameObject;
		elementIcon_T = elementState_GO.transform;
		// Keeps x and y but moves the effect to the depth of the non-batched GUI layer.
		elementIcon_T.position = new Vector3(elementState_GO.transform.position.x,elementState_GO.transform.position.y, GUILib.getLayerZPos(GUIDepthLayer.nonBatched));
		elementStateParticle_T = elementState_GO.GetComponentsInChildren<Transform>();
		
		CoroutineControl.instance.StartCoroutine(PlayParticleEffect());
		
		elementState_GO.transform.parent = RestoreGameplay.skillEffectDestoryWhenDeactivateT;
		
		_enemyInstance.mData.mElement = _changeToThisElement[currentElementIndex];
		_enemyInstance.ChangeElementAppearance(_enemyInstance.mData.mElement);
	}
	
	
	protected override void _Activate() {
		
		SkillInstance.separateEnemyAttackEvent+=SeparateEnemyAttackFunc;
		SkillInstance.skillChangeElementEvent+=DoPlayParticleEffect;
		
		// During a restore, Load builds the effect and sets the index, so this setup is skipped.
		if (!RestoreGameplay.isRestoring)
		{
			elementState_GO = UnityEngine.Object.Instantiate(elementState_Preb,GUILib.cameraPosToGUICameraPos(BriviriaParticleBank.instance.EffectPos_T.position) + new Vector3(0,0,0),Quaternion.identity) as GameObject;
			elementIcon_T = elementState_GO.transform;
			elementIcon_T.position = new Vector3(elementState_GO.transform.position.x,elementState_GO.transform.position.y, GUILib.getLayerZPos(GUIDepthLayer.nonBatched));
			elementStateParticle_T = elementState_GO.GetComponentsInChildren<Transform>();
			
			CoroutineControl.instance.StartCoroutine(PlayParticleEffect());
			
			elementState_GO.transform.parent = RestoreGameplay.skillEffectDestoryWhenDeactivateT;
			
			// The index is only chosen the first time, and a reactivation keeps it. Example: with
			// the list {3,5,2} and enemy element 5 the index is 1; with enemy element 4 it is -1,
			// which is clamped to 0.
			if (currentElementIndex == -1)
			{
				currentElementIndex = Array.IndexOf(_changeToThisElement, _enemyInstance.mData.mElement);
			}
			
			if (currentElementIndex < 0)
			{
				currentElementIndex = 0;
			}
		}
	}

	override protected void _DeActivate() {
		
		RestoreGameplay.freeLoadEvent-=Load;
		RestoreGameplay.freeSaveEvent-=Save;
		
		SkillInstance.separateEnemyAttackEvent-=SeparateEnemyAttackFunc;
		SkillInstance.skillChangeElementEvent-=DoPlayParticleEffect;
		// The state effect is destroyed two seconds later by a coroutine.
		CoroutineControl.instance.StartCoroutine(RemoveEffect2());
	}
	
	IEnumerator RemoveEffect2()	{
		
		yield return new WaitForSeconds(2);
	
		UnityEngine.Object.Destroy(elementState_GO);
	}
	
	void SeparateEnemyAttackFunc(EnemyInstance enemyInstance, ref bool enemyStillPerformAttack, ref float additionalSeparateTime, ref float overrideDamage, ref float additionalTimeBeforeAttack)	{
		
		// If the enemy's data is gone, the outcome deactivates itself.
		if (_enemyInstance.mData == null)
		{
			DeActivate();
			return;
		}
		
		if (enemyInstance != _enemyInstance)
			return;
		
		if (!_isValidDelegate())
			return;
		
		
		// On a skipped turn the enemy does not attack and the counter rises. With a setting of 2,
		// the change starts on the second skipped turn, which is the third call. After that, every
		// skipped turn starts it again until the counter is reset.
		if (!isAttackTurn)
		{
			enemyStillPerformAttack = false;
			numTimeNotChangedElement++;
			
			if (numTimeNotChangedElement >= _numRoundChangeElement)
			{
				CoroutineControl.instance.StartCoroutine(_ChangeElement());
			}
		}
		
		isAttackTurn = ! isAttackTurn;
		
	}
	
	IEnumerator _ChangeElement()	{
			
		// Raised while the icon is previewed and lowered before the effects play.
		Labyrinth.blockEndWholeRoundCounter++;
			
		elementIcon_GO = UnityEngine.Object.Instantiate(elementIcon_Preb,BriviriaParticleBank.instance.EffectPos_T.position + new Vector3(0,2f,0),Quaternion.identity) as GameObject;
		elementIcon_GO.transform.parent = RestoreGameplay.skillEffectDestoryWhenDeactivateT;
		eI_tk2ds = elementIcon_GO.GetComponent<tk2dSprite>();
			
		UpdateControl.myEvent += EffectUpdate;
		
		// If the enemy has a change-element status, the icon shows the current element and the
		// element stays. Otherwise the icon shows the next element, wrapping to index 0 past the
		// end, and the enemy then switches to it.
		if (_enemyInstance.haveChangeElementStatus)
		{
			switch (_changeToThisElement[currentElementIndex])
			{
				case 2:
					eI_tk2ds.spriteId=eI_tk2ds.GetSpriteIdByName("FireIcon");
					break;
				case 3:
					eI_tk2ds.spriteId=eI_tk2ds.GetSpriteIdByName("EarthIcon");
					break;
				case 4:
					eI_tk2ds.spriteId=eI_tk2ds.GetSpriteIdByName("LightIcon");
					break;
				case 5:
					eI_tk2ds.spriteId=eI_tk2ds.GetSpriteIdByName("DarkIcon");
					break;
				default :
					eI_tk2ds.spriteId=eI_tk2ds.GetSpriteIdByName("WaterIcon");
					break;
			}
			yield return new WaitForSeconds(1f);
		}
		else
		{
			
			numTimeNotChangedElement=0;
			
			// Example: with three elements and the index at 2, the preview shows entry 0.
			switch (_changeToThisElement[currentElementIndex+1>=_changeToThisElement.Length?0:currentElementIndex+1])
			{
				case 2:
					eI_tk2ds.spriteId=eI_tk2ds.GetSpriteIdByName("FireIcon");
					break;
				case 3:
					eI_tk2ds.spriteId=eI_tk2ds.GetSpriteIdByName("EarthIcon");
					break;
				case 4:
					eI_tk2ds.spriteId=eI_tk2ds.GetSpriteIdByName("LightIcon");
					break;
				case 5:
					eI_tk2ds.spriteId=eI_tk2ds.GetSpriteIdByName("DarkIcon");
					break;
				default :
					eI_tk2ds.spriteId=eI_tk2ds.GetSpriteIdByName("WaterIcon");
					break;
			}
			yield return new WaitForSeconds(1f);
			currentElementIndex++;
			if (currentElementIndex >= _changeToThisElement.Length)
			{
				currentElementIndex = 0;
			}
			// The data element changes after the one-second preview; the enemy's appearance
			// follows 0.1 s later.
			_enemyInstance.mData.mElement = _changeToThisElement[currentElementIndex];
		}
		
		Labyrinth.blockEndWholeRoundCounter--;
			
		CoroutineControl.instance.StartCoroutine(PlayParticleEffect());
		
		GameObject effect = UnityEngine.Object.Instantiate(changeElement_Preb,BriviriaParticleBank.instance.EffectPos_T.position,Quaternion.identity) as GameObject;
		
		Transform[] effect_T = effect.GetComponentsInChildren<Transform>();
		
		// Recolours children 1 to 5 of the impact effect (child 0 is the root) with the colour for
		// the enemy's element.
		for (int i= 1; i<6; i++)
		{
			effect_T[i].particleSystem.startColor = Element.ELEMENTCOLOR[_enemyInstance.mData.mElement];
		}
			
		yield return new WaitForSeconds(0.1f);
			
		_enemyInstance.ChangeElementAppearance(_enemyInstance.mData.mElement);
		
		// The fade-out starts only after the change, and it destroys the icon when alpha reaches
		// 0.
		UpdateControl.myEvent += EffectUpdate2;
	}
	
	/// <summary>
	/// Handler for the shared element-change event; its arguments are not checked, so any change
	/// replays the particle.
	/// </summary>
	public void DoPlayParticleEffect(EnemyInstance enemyInstance, int element)	{
		CoroutineControl.instance.StartCoroutine(PlayParticleEffect());
	}
	
	/// <summary>
	/// After 0.1 s, stops the child that is playing and plays the child indexed by the enemy's
	/// current element.
	/// </summary>
	IEnumerator PlayParticleEffect()	{
		yield return new WaitForSeconds(0.1f);
		
		if (elementPlayParticle_GO != null)
			elementPlayParticle_GO.particleSystem.Stop();
		
		elementPlayParticle_GO = elementStateParticle_T[_enemyInstance.mData.mElement].gameObject;
		elementPlayParticle_GO.particleSystem.Play();
	}
	
	public void EffectUpdate() {
		// Alpha rises by one per second, so the fade-in takes about a second while the icon spins
		// 1800 degrees, or five turns.
		alpha += 1 * Time.deltaTime;
		
		
		// If the icon has been destroyed, the handler stops and alpha is left at 1.
		if (elementIcon_GO == null)
		{
			UpdateControl.myEvent -= EffectUpdate;
			alpha = 1;
			return;
		}
		else
		{
			elementIcon_GO.transform.eulerAngles = new Vector3(0,alpha*1800,0);
		}
		
		if (eI_tk2ds != null)
		{
			eI_tk2ds.color = new Color(1,1,1,alpha);
			
			// At full opacity the spin is reset and the handler removes itself.
			if (alpha >= 1)
			{
				alpha = 1;
				eI_tk2ds.color = new Color(1,1,1,alpha);
				
				
				elementIcon_GO.transform.eulerAngles = new Vector3(0,0,0);
				UpdateControl.myEvent-= EffectUpdate;
			}
		}
	}
	
	public void EffectUpdate2() {
		// Fades out at one unit per second, starting from the current alpha.
		alpha -= 1 * Time.deltaTime;
		
		
		if (elementIcon_GO == null)
		{
			UpdateControl.myEvent -= EffectUpdate2;
			alpha = 0;
			return;
		}
		
		if (eI_tk2ds != null)
		{
			eI_tk2ds.color = new Color(1,1,1,alpha);
			
			if (alpha <= 0)
			{
				alpha = 0;
				eI_tk2ds.color = new Color(1,1,1,alpha);
				UpdateControl.myEvent-= EffectUpdate2;
				
				UnityEngine.Object.Destroy(elementIcon_GO);
			}
		}
	}
}
