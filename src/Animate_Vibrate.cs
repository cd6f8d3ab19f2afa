using UnityEngine;

/// <summary>
/// Shakes the object sideways about where it stood: numVibrate swings over duration, their width
/// falling from distance to decay times distance. timeScale speeds the shake up and distanceScale
/// widens it.
/// </summary>
public class Animate_Vibrate : Ani
{
	public float timeScale = 1;
	public float distanceScale = 1;

	private float distance, decay, duration;
	private int numVibrate;
	private Vector3 origin;

	public Animate_Vibrate init(float distance, int numVibrate, float decay, float duration, AniEndAction endAction, VoidDelegateT endDelegate = null)
	{
		this.distance = distance;
		this.numVibrate = numVibrate;
		this.decay = decay;
		this.duration = duration;
		CreateEnd(duration, endAction, endDelegate);
		reInit();
		return this;
	}

	/// <summary>
	/// Shakes again from where the object is now.
	/// </summary>
	public void reInit()
	{
		origin = transform.localPosition;
		Begin();
	}

	protected override float Speed
	{
		get { return timeScale; }
	}

	protected override void Animate()
	{
		float f = time / duration;
		float width = distance * distanceScale * Mathf.Lerp(1, decay, f);
		transform.localPosition = origin + new Vector3(width * Mathf.Sin(2 * Mathf.PI * numVibrate * f), 0, 0);
	}
}
