using UnityEngine;

/// <summary>
/// Fades the alpha of the vertex colours of this object's mesh.
/// </summary>
public class Animate_AlphaVertex : Ani
{
	private float from, to, duration;

	public void FadeIn(float duration)
	{
		Fade(1, duration);
	}

	public void FadeOut(float duration)
	{
		Fade(0, duration);
	}

	/// <summary>
	/// Sets the alpha at once and stops any fade.
	/// </summary>
	public void SetAlpha(int alpha)
	{
		enabled = false;
		Apply(alpha);
	}

	private void Fade(float alpha, float duration)
	{
		Color[] colors = GetComponent<MeshFilter>().mesh.colors;
		from = colors.Length > 0 ? colors[0].a : 1;
		to = alpha;
		this.duration = duration;
		Begin(duration, AniEndAction.disableScript, null);
	}

	protected override void Animate()
	{
		Apply(Mathf.Lerp(from, to, time / duration));
	}

	private void Apply(float alpha)
	{
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Color[] old = mesh.colors, colors = new Color[mesh.vertexCount];
		for (int i = 0; i < colors.Length; i++)
		{
			colors[i] = i < old.Length ? old[i] : Color.white;
			colors[i].a = alpha;
		}
		mesh.colors = colors;
	}
}
