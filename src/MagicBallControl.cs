/*
 * On low-end devices, turns off the particle systems under this object and leaves the
 * TrailRenderer enabled as the only trail.
 */
using UnityEngine;
using System.Collections;

public class MagicBallControl : MonoBehaviour
{
	private ParticleSystem[] particleArray;
	
	void Awake()
	{
		// Gathered once in Awake; DelayPlay plays the same array 0.01 s after it starts.
		particleArray = GetComponentsInChildren<ParticleSystem>();
		if (Native.SystemInformation.IsLowEndDevice)
		{
			foreach (ParticleSystem p in particleArray)
			{
				p.Stop();
				p.gameObject.SetActive(false);
			}
			
			GetComponent<TrailRenderer>().enabled = true;
		}					
	}
	
	IEnumerator DelayPlay()
	{
		yield return new WaitForSeconds(0.01f);
		foreach (ParticleSystem ps in particleArray)
		{
			ps.Play();
		}
	}
	
	
	public void StartDestroy()
	{
	}
}
