/*
 * Shows a single text number. EnableUpdate2 resets it to opaque and EnableUpdate hides it, and
 * setting fadeOut fades it over about one second.
 */
using UnityEngine;

public class One_Number: MonoBehaviour {
	
	public tk2dTextMesh text_tktm;
	public bool fadeOut=false;
	public float colorAlpha;
	
	private Renderer thisRender;
	void Start()
	{
		thisRender = renderer;
	}
	
	void Update()
	{
		if(fadeOut)
		{
			FadeOutEffect();
		}
		text_tktm.Commit();
	}
	
	public void EnableUpdate()
	{
		thisRender.enabled=false;
		enabled=false;
	}
	
	public void EnableUpdate2()
	{
		thisRender.enabled=true;
		enabled=true;
		fadeOut=false;
		colorAlpha=0;
		text_tktm.color = new Color(1,1,1,1);
	}
	
	public void FadeOutEffect()
	{
		colorAlpha += Time.deltaTime;
		text_tktm.color = new Color(1,1,1,1-colorAlpha);
		// Clamping and disabling the component also stops the per-frame Commit in Update.
		if(colorAlpha > 1)
		{
			colorAlpha=1;
			enabled=false;
		}
	}
	
	void PlayEffect()
	{
		// Spawns the particle effect a quarter text width left and 0.4 text heights up, and
		// removes it after 1.5 seconds.
		Destroy(Instantiate(
			BriviriaParticleBank.instance.ComboEffect_PS2,
			transform.position +
			new Vector3(-text_tktm.renderer.bounds.size.x/4,
				text_tktm.renderer.bounds.size.y/2*0.8f,
				0),
			Quaternion.identity), 1.5f);
	}
}
