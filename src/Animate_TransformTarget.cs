using UnityEngine;

/// <summary>
/// Slides the object's position to target, each axis closing speed times its remaining gap per
/// second (an axis with speed 0 stays). On arrival the slide is removed; the end action runs only
/// if duration (when not negative) runs out first.
/// </summary>
public class Animate_TransformTarget : Ani
{
	private Vector3 speed, target;

	public void Init(Vector3 speed, Vector3 target, int duration, AniEndAction endAction, VoidDelegateT endDelegate)
	{
		this.speed = speed;
		this.target = target;
		Begin(duration, endAction, endDelegate);
	}

	protected override void Animate()
	{
		Vector3 p = transform.position;
		Vector3 step = Vector3.Scale(target - p, speed * Time.deltaTime);
		p = new Vector3(Close(p.x, target.x, step.x, speed.x), Close(p.y, target.y, step.y, speed.y), Close(p.z, target.z, step.z, speed.z));
		transform.position = p;
		if ((speed.x == 0 || p.x == target.x) && (speed.y == 0 || p.y == target.y) && (speed.z == 0 || p.z == target.z))
			Destroy(this);
	}

	private static float Close(float value, float target, float step, float speed)
	{
		float next = value + step;
		return speed != 0 && (Mathf.Abs(target - next) < 0.001f || Mathf.Abs(step) >= Mathf.Abs(target - value)) ? target : next;
	}
}
