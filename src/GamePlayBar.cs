using UnityEngine;

/// <summary>
/// An HP bar (an enemy's, or the team's with its decoration): a frame and a fill that slides to
/// the shown share of HP, fading in and out as a whole.
/// </summary>
public class GamePlayBar : MonoBehaviour
{
	public tk2dSlicedSprite hp_9Sprtie, frame_9Sprite;
	public tk2dBaseSprite decor_Sprite, hp_Sprite;
	public Transform myT;
	/// <summary>
	/// The share of the bar shown, 0 to 1.
	/// </summary>
	public float value = 1;

	Rect fillRect = new Rect(0, 0, 100, 8);
	Vector2 size = new Vector2(100, 20);
	float from, to = 1, changeTime, changed;
	float alpha = 1, alphaFrom, alphaTo = 1, fadeTime, faded;

	void Awake()
	{
		myT = transform;
	}

	public void Setup(Rect fillRect, Vector2 size)
	{
		this.fillRect = fillRect;
		this.size = size;
		frame_9Sprite.dimensions = size;
		Show();
	}

	public void ChangeTo(float value, float time)
	{
		from = this.value;
		to = value;
		changeTime = time;
		changed = 0;
	}

	public void ChangeToInstantly(float value)
	{
		this.value = to = value;
		changeTime = 0;
		Show();
	}

	public void Enable()
	{
		gameObject.SetActive(true);
	}

	public void Disable()
	{
		gameObject.SetActive(false);
	}

	public void AlphaChange(float alpha)
	{
		this.alpha = alphaTo = alpha;
		fadeTime = 0;
		Show();
	}

	public void FadeIn(float time)
	{
		Fade(1, time);
	}

	public void FadeOut(float time)
	{
		Fade(0, time);
	}

	void Fade(float target, float time)
	{
		alphaFrom = alpha;
		alphaTo = target;
		fadeTime = time;
		faded = 0;
	}

	public void ChangeDecorSprite(string name)
	{
		decor_Sprite.SetSprite(name);
	}

	public void ChangeHpSprite(string name)
	{
		hp_Sprite.SetSprite(name);
	}

	void Update()
	{
		if (changeTime > 0)
		{
			changed += Time.deltaTime;
			value = Mathf.Lerp(from, to, changed / changeTime);
			if (changed >= changeTime)
				changeTime = 0;
		}
		if (fadeTime > 0)
		{
			faded += Time.deltaTime;
			alpha = Mathf.Lerp(alphaFrom, alphaTo, faded / fadeTime);
			if (faded >= fadeTime)
				fadeTime = 0;
		}
		Show();
	}

	/// <summary>
	/// The fill keeps its left edge and shrinks to the right with the value.
	/// </summary>
	void Show()
	{
		float w = fillRect.width * Mathf.Clamp01(value);
		hp_9Sprtie.dimensions = new Vector2(w, fillRect.height);
		hp_9Sprtie.transform.localPosition = new Vector3(fillRect.x + w / 2 - size.x / 2, size.y / 2 - fillRect.y - fillRect.height / 2, -0.1f);
		foreach (tk2dBaseSprite s in new tk2dBaseSprite[] { hp_9Sprtie, frame_9Sprite, decor_Sprite, hp_Sprite })
			if (s != null)
			{
				Color c = s.color;
				c.a = alpha;
				s.color = c;
			}
	}
}
