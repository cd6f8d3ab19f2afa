/*
 * Drives a layered ring effect whose level sets how many of its three ring parts show. Init sets
 * the level and hides the parts. Display and Remove hook FadeIn or FadeOut onto
 * UpdateControl.myEvent, and each fade unhooks itself once part 0's alpha reaches its bound.
 * Update spins the visible rings while the component is enabled.
 */
using UnityEngine;

public class ExplosionEffect : MonoBehaviour
{
    public GameObject[] cyclePart;
	public tk2dSprite[] cyclePart_tk2ds;
	public ParticleSystem[] flashEffect;
	public int _lv;
	public float time;

	/// <summary>
	/// cyclePart needs at least three entries, because scales are reset on indices 0 to 2 whatever
	/// the level, and lv must not exceed either array's length.
	/// </summary>
	public void Init(int lv = 1, int element = 1)
	{
		_lv = lv;
		Color clear = new Color(1, 1, 1, 0);
		cyclePart[0].transform.localScale = new Vector3(2f, 2f, 2f);
		cyclePart[1].transform.localScale = new Vector3(2f, 2f, 2f);
		cyclePart[2].transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		for(int i = 0; i < _lv; i ++)
		{
			cyclePart[i].SetActive(true);
			cyclePart_tk2ds[i].color = clear;
		}
	}

	public void FadeIn()
	{
		for(int i = 0; i < _lv; i ++)
		{
			cyclePart_tk2ds[i].color += new Color(0, 0, 0, Time.deltaTime * 2);
		}
		// These scale steps are applied per call, not per second, and the reset below undoes them
		// once the fade ends.
		cyclePart[0].transform.localScale -= new Vector3(1.25f, 1.25f, 1.25f);
		cyclePart[1].transform.localScale -= new Vector3(1.25f, 1.25f, 1.25f);
		cyclePart[2].transform.localScale += new Vector3(0.55f, 0.55f, 0.55f);

		if(cyclePart_tk2ds[0].color.a >= 1)
		{
			UpdateControl.myEvent -= FadeIn;
			cyclePart[0].transform.localScale = new Vector3(2f, 2f, 2f);
			cyclePart[1].transform.localScale = new Vector3(2f, 2f, 2f);
			cyclePart[2].transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		}
	}

	public void FadeOut()
	{
		for(int i = 0; i < _lv; i ++)
		{
			cyclePart_tk2ds[i].color -= new Color(0, 0, 0, Time.deltaTime * 3);
		}

		if(cyclePart_tk2ds[0].color.a <= 0)
		{
			UpdateControl.myEvent -= FadeOut;
			enabled = false;
		}
	}

	public void Display ()
	{
		enabled = true;
		UpdateControl.myEvent += FadeIn;
	}

	public void Remove()
	{
		UpdateControl.myEvent += FadeOut;
	}

	void Update ()
	{
		cyclePart[0].transform.eulerAngles += new Vector3(0,0,Time.deltaTime * 25);
		if(_lv >= 2)
		{
			time += Time.deltaTime * 45;
			// Time grows by 45 per second, so ring 1 jumps back 45 degrees about once a second
			// rather than turning smoothly.
			if(time > 45)
			{
				cyclePart[1].transform.eulerAngles -= new Vector3(0,0,45);
				time = 0;
			}
		}
		if(_lv == 3)
		{
			cyclePart[2].transform.eulerAngles += new Vector3(0,0,Time.deltaTime * 30);
		}
	}

	public void PlayFlashEffect(int i)
	{
		flashEffect[i].Play();
	}
}
