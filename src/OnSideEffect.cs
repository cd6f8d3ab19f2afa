/*
 * Three Unity components drive visual effects. One swings a time value back and forth between 0
 * and 1 while rotating its mesh UVs, and it can destroy its object at one end of the swing.
 * Another damps legacy particle velocities toward zero each frame by reading the particle array,
 * changing it and assigning it back. The third spawns a beam prefab after a short delay and
 * schedules that beam for destruction.
 */
using System.Collections;
using UnityEngine;

public class LessHpCanUse : MonoBehaviour
{
	private Transform light1_T;

	public float Scale1;

	public float time;

	private bool addition;

	public bool isLeft;

	public bool isDestory;

	private void Update()
	{
		if (addition)
		{
			// While addition is true, time rises until it passes 1, then clamps to 1 and turns
			// round; the else branch mirrors this down to 0.
			time += Time.deltaTime;
			if (time > 1f)
			{
				time = 1f;
				addition = false;
				if (isDestory && isLeft)
				{
					Object.Destroy(gameObject);
				}
			}
		}
		else
		{
			time -= Time.deltaTime;
			if (time < 0f)
			{
				time = 0f;
				addition = true;
				if (isDestory && !isLeft)
				{
					Object.Destroy(gameObject);
				}
			}
		}
		// The rotation sign follows isLeft, at 15 times deltaTime per frame; for example,
		// deltaTime 0.02 gives 0.3 one way or the other.
		if (isLeft)
		{
			gameObject.GetComponent<MeshFilter>().mesh.uv = MathLib.RotateUV(gameObject.GetComponent<MeshFilter>().mesh.uv, 15f * Time.deltaTime);
		}
		else
		{
			gameObject.GetComponent<MeshFilter>().mesh.uv = MathLib.RotateUV(gameObject.GetComponent<MeshFilter>().mesh.uv, -15f * Time.deltaTime);
		}
		if (isDestory && (isLeft ? time >= 1f : time <= 0f))
		{
			Object.Destroy(gameObject);
		}
	}
}
public class ComboEffectParticle : MonoBehaviour
{
	public ParticleEmitter comboEffect_PE;

	public Particle[] particles;

	private void Start()
	{
		particles = comboEffect_PE.particles;
	}

	private void Update()
	{
		int num = 0;
		// The array is re-read every frame and assigned back below so that the emitter receives
		// the damped velocities.
		particles = comboEffect_PE.particles;
		for (; num < particles.Length; num++)
		{
			// Lerping by deltaTime removes that fraction each frame, so deltaTime 0.02 leaves 98%
			// of each velocity.
			particles[num].velocity = Vector3.Lerp(particles[num].velocity, new Vector3(0f, 0f, 0f), Time.deltaTime);
		}
		comboEffect_PE.particles = particles;
	}
}
public class LightEffectControl : MonoBehaviour
{
	public GameObject lightBeam;

	private void Start()
	{
		StartCoroutine(InitEffect());
	}

	private IEnumerator InitEffect()
	{
		yield return new WaitForSeconds(0.33f);
		// The beam appears 0.33 seconds after Start at this object's position and is destroyed 0.8
		// seconds after it spawns.
		Object.Destroy(Object.Instantiate(lightBeam, transform.position, Quaternion.identity) as GameObject, 0.8f);
	}
}
