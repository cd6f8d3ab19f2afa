/*
 * Fades in a light beam with its particles, lets the beam breathe along z, and fades it out when
 * stopped. Play starts the particles and, after a half-second coroutine, enables Update. Stop
 * re-enables Update with isPlaying false, so the same InitEnd phase runs in reverse.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class MgicCycleControl : MonoBehaviour
{
    bool isPlaying, InitEnd, scaleBig, canScale;
	public Renderer light_R;
	public Transform light_T;
	public ParticleSystem[] particleEffect;
	float z;

	void Awake ()
	{
		light_R.material.SetColor("_Color", new Color(light_R.material.color.r,light_R.material.color.g,light_R.material.color.b,0));
		// Keeps Update idle until Delay enables it, since the coroutine still runs on a disabled
		// component.
		enabled = false;
		scaleBig = true;
		light_T  = light_R.transform;
		z = 0.5f;
        Play();
	}

	void Update ()
	{
		if(!InitEnd)
		{
			if(isPlaying)
			{
				light_R.material.SetColor("_Color", light_R.material.GetColor("_Color") + new Color(0,0,0,0.15f * Time.deltaTime));
				z += 0.5f * Time.deltaTime;
				light_T.localScale = new Vector3(1,1,z);
				// At 0.15 per second the alpha passes 0.15 after about one second, by which time z
				// has grown from 0.5 to roughly 1.
				if(light_R.material.GetColor("_Color").a > 0.15f)
				{
					light_R.material.SetColor("_Color", new Color(light_R.material.color.r,light_R.material.color.g,light_R.material.color.b,0.15f));
					z = 1f;
					light_T.localScale = new Vector3(1,1,z);
					InitEnd = true;
					canScale = true;
				}
			}
			else
			{
				light_R.material.SetColor("_Color", light_R.material.GetColor("_Color") - new Color(0,0,0,0.075f * Time.deltaTime));
				z -= 0.5f * Time.deltaTime;
				light_T.localScale = new Vector3(1,1,z);
				// Starting from 0.15, alpha drops below zero after about two seconds, and then the
				// light and renderer switch off.
				if(light_R.material.GetColor("_Color").a < 0)
				{
					light_R.material.SetColor("_Color", new Color(light_R.material.color.r,light_R.material.color.g,light_R.material.color.b,0));
					z = 0.5f;
					light_T.localScale = new Vector3(1,1,z);
					enabled = false;
					light_R.enabled = false;
					InitEnd = true;
				}
			}
		}
		else if(canScale)
		{
			// z swings between 0.9 and 1.2 at 0.3 per second, taking about one second for each
			// half cycle.
			if(scaleBig)
			{
				z += 0.3f * Time.deltaTime;
				if(z > 1.2f)
				{
					z = 1.2f;
					scaleBig = false;
				}
			}
			else
			{
				z -= 0.3f* Time.deltaTime;
				if(z < 0.9f)
				{
					z = 0.9f;
					scaleBig = true;
				}
			}
			light_T.localScale = new Vector3(1,1,z);
		}
	}

	public void Play ()
	{
		isPlaying = true;
		foreach (var item in particleEffect)
		{
			item.Play();
		}
		light_R.enabled = true;
		StartCoroutine(Delay(0.5f));
	}

	public IEnumerator Delay (float time)
	{
		yield return new WaitForSeconds(time);
		enabled = true;
		InitEnd = false;
	}

	public void Stop ()
	{
		isPlaying = false;
		enabled = true;
		foreach (var item in particleEffect)
		{
			item.Stop();
		}
		InitEnd = false;
		canScale = false;
	}
}
