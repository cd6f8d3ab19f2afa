/*
 * Makes two face transforms trade places over 0.8 seconds, after a delay. The constructor stores
 * both transforms and their targets. It then starts MyStart on CoroutineControl, which waits the
 * delay and hooks UpdateChangeTeamAnimation into UpdateControl.myEvent. Each frame slides the
 * faces along y and arcs them along z. At the end the old face is removed from Labyrinth's list
 * and destroyed, and the new face is placed at its target. The handler then unhooks itself and
 * Labyrinth.CalculateDisplayKiller runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChangeTeamAnimation
{
	private float _delayTime;
	private Transform _newFaceT;
	private Transform _oldFaceT;
	private Vector3 _targetPosForNewFace;
	private Vector3 _targetPosForOldFace;
	
	public ChangeTeamAnimation(Transform oldFaceT, Transform newFaceT, Vector3 targetPosForOldFace, Vector3 targetPosForNewFace, float delayTime)
	{
		_newFaceT = newFaceT;
		_oldFaceT = oldFaceT;
		_targetPosForOldFace = targetPosForOldFace;
		_targetPosForNewFace = targetPosForNewFace;
		_delayTime = delayTime;
		
		CoroutineControl.instance.StartCoroutine(MyStart());
	}
	
	private IEnumerator MyStart()
	{
		yield return new WaitForSeconds(_delayTime);
		UpdateControl.myEvent += UpdateChangeTeamAnimation;
	}
	
	/// <summary>
	/// Seconds since the handler was hooked; it drives both the 0.8 second end test and the
	/// movement curves.
	/// </summary>
	float timePassedForChangeTeamAni;
	private void UpdateChangeTeamAnimation()
	{
		timePassedForChangeTeamAni += Time.deltaTime;
		if(timePassedForChangeTeamAni >= 0.8f){
			if(_oldFaceT != null){
				Labyrinth.oldFaceVirtual3DObj.Remove(_oldFaceT);
				GameObject.Destroy(_oldFaceT.gameObject);
			}
			
			if(_newFaceT != null){
				Labyrinth.newFaceVirtual3DObj.Remove(_newFaceT);
				_newFaceT.position = _targetPosForNewFace + new Vector3(0, 0, -20); 
				_newFaceT.localScale = Vector3.one;
			}
			
			// Unhooking stops the finished branch from running again on later frames.
			UpdateControl.myEvent -= UpdateChangeTeamAnimation ;
			
			Labyrinth.CalculateDisplayKiller();
			
			return;
		}
		
		// Half a sine wave over 0.8 seconds: 0 at the start, 1 at 0.4 seconds and 0 again at 0.8,
		// so both faces bulge apart in z mid-swap.
		float d = Mathf.Sin(timePassedForChangeTeamAni/ 0.8f * 180 * Mathf.Deg2Rad);

		if(_oldFaceT != null){
			_oldFaceT.position = new Vector3(_oldFaceT.position.x
					, _targetPosForNewFace.y + Mathf.SmoothStep(0, -0.8f, timePassedForChangeTeamAni/ 0.8f)
					, _targetPosForNewFace.z - d);

		}
		if(_newFaceT != null) {
			_newFaceT.position = new Vector3(_newFaceT.position.x
					, _targetPosForOldFace.y + Mathf.SmoothStep(0, 0.8f, timePassedForChangeTeamAni/ 0.8f)
					, _targetPosForOldFace.z + d);
			
		}
		
	}
	
}
