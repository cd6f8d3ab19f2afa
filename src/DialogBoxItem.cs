using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GUI parts shown and hidden together with a fade. The parts are gathered in myT (myTCounter of
/// them); finishCreation hangs them under parentT and takes their renderers into myR, where a
/// caller may swap one for another. Each renderer fades between nothing and the alpha it had when
/// first shown.
/// </summary>
public class DialogBoxItem
{
	const float FADE_TIME = 0.2f;

	public Transform[] myT = new Transform[16];
	public Renderer[] myR;
	public int myTCounter;
	public Transform parentT;

	readonly Dictionary<Renderer, float> fullAlpha = new Dictionary<Renderer, float>();

	public void finishCreation(bool visible)
	{
		parentT = new GameObject("DialogBoxItem").transform;
		myR = new Renderer[myTCounter];
		for (int i = 0; i < myTCounter; i++)
		{
			myR[i] = myT[i].renderer;
			myT[i].parent = parentT;
			if (myR[i] != null)
				myR[i].enabled = visible;
		}
	}

	public void Activate_Alpha()
	{
		foreach (Renderer r in myR)
			Fade(r, true, AniEndAction.doNothing);
	}

	public void DeActivate_Alpha()
	{
		foreach (Renderer r in myR)
			Fade(r, false, AniEndAction.disableR);
	}

	public void Destroy_Alpha()
	{
		DeActivate_Alpha();
		Object.Destroy(parentT.gameObject, FADE_TIME);
	}

	void Fade(Renderer r, bool show, AniEndAction endAction)
	{
		if (r == null)
			return;
		float full;
		if (!fullAlpha.TryGetValue(r, out full))
			fullAlpha[r] = full = Ani.GetAlpha(r);
		if (show)
		{
			Ani.SetAlpha(r, 0);
			r.enabled = true;
		}
		AnimateOnce_Alpha fade = r.GetComponent<AnimateOnce_Alpha>() ?? r.gameObject.AddComponent<AnimateOnce_Alpha>();
		fade.init(show ? full : 0, FADE_TIME, endAction);
	}
}
