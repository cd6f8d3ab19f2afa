using UnityEngine;

/// <summary>
/// A running animation on a GameObject. Each frame Animate sees the time since it started; at
/// the end time (set by CreateEnd or by the component's init; negative means none) it applies its
/// end action once and calls the end delegate with its transform.
/// </summary>
public abstract class Ani : MonoBehaviour
{
	protected float time;
	private float endTime = -1;
	private AniEndAction endAction = AniEndAction.doNothing;
	private VoidDelegateT endDelegate;
	private bool ended;

	public void CreateEnd(float endTime, AniEndAction endAction, VoidDelegateT endDelegate)
	{
		this.endTime = endTime;
		this.endAction = endAction;
		this.endDelegate = endDelegate;
	}

	protected void Begin(float endTime, AniEndAction endAction, VoidDelegateT endDelegate)
	{
		CreateEnd(endTime, endAction, endDelegate);
		Begin();
	}

	/// <summary>
	/// Starts again from time 0 and enables the script.
	/// </summary>
	protected void Begin()
	{
		time = 0;
		ended = false;
		enabled = true;
	}

	protected virtual float Speed
	{
		get { return 1; }
	}

	protected abstract void Animate();

	void Update()
	{
		if (ended)
			return;
		time += Time.deltaTime * Speed;
		bool last = endTime >= 0 && time >= endTime;
		if (last)
			time = endTime;
		Animate();
		if (last)
			End();
	}

	/// <summary>
	/// Stops where it is, then runs the end action and the end delegate; later calls do nothing.
	/// </summary>
	public void End()
	{
		if (ended)
			return;
		ended = true;
		switch (endAction)
		{
			case AniEndAction.destroyGO: Destroy(gameObject); break;
			case AniEndAction.destroyScript: Destroy(this); break;
			case AniEndAction.disableGO: gameObject.SetActive(false); break;
			case AniEndAction.disableR: if (renderer != null) renderer.enabled = false; break;
			case AniEndAction.disableScript: enabled = false; break;
		}
		if (endDelegate != null)
			endDelegate(transform);
	}

	/// <summary>
	/// For keys run one period each: the keys around the current time and how far the time is
	/// between them (0 to 1).
	/// </summary>
	protected float Cycle(float period, int count, CurveMode curveMode, out int from, out int to)
	{
		float p = time / period;
		int step = Mathf.FloorToInt(p);
		from = step % Mathf.Max(1, curveMode == CurveMode.pulse ? count - 1 : count);
		to = (from + 1) % count;
		return p - step;
	}

	internal static float GetAlpha(Renderer r)
	{
		return r != null ? r.material.color.a : 1;
	}

	internal static void SetAlpha(Renderer r, float alpha)
	{
		if (r != null)
			SetAlpha(r.material, alpha);
	}

	internal static void SetAlpha(Material m, float alpha)
	{
		Color c = m.color;
		c.a = alpha;
		m.color = c;
	}
}
