/*
 * Drives a combo label made of two text meshes over a background sprite. EnableUpdate2 resets all
 * three to full opacity and turns Update on, and setting fadeOut then fades them over about one
 * second. EnableUpdate hides the renderer and turns Update off.
 */
using UnityEngine;

public class ComboPowerUpAnimation: MonoBehaviour {
	
	public tk2dTextMesh text_tktm;
	public tk2dTextMesh text2_tktm;
	public tk2dSprite comboBg_tks;
	private Renderer thisRender;
	public bool fadeOut=false;
	private float colorAlpha;
	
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
		text2_tktm.color = new Color(1,1,1,1);
		comboBg_tks.color = new Color(1,1,1,0.7372549f);
		text_tktm.Commit();
		text2_tktm.Commit();
	}
	
	public void FadeOutEffect()
	{
		// Alpha falls by elapsed seconds. At colorAlpha 0.5 both texts sit at 0.5 and the
		// background at 0.5 × 0.7372549 ≈ 0.37. text_tktm is committed by Update after this call.
		colorAlpha += Time.deltaTime;
		text_tktm.color = new Color(1,1,1,1-colorAlpha);
		text2_tktm.color = new Color(1,1,1,1-colorAlpha);
		text2_tktm.Commit();
		comboBg_tks.color = new Color(1,1,1,(1-colorAlpha)*0.7372549f);
		if(text_tktm.color.a<=0)
		{
			fadeOut=false;
		}
	}
	public void PlayEffect()
	{
		// Spawns the combo ring 0.4 text widths left of and 0.3 text heights above this object,
		// and removes it after 0.3 seconds.
		Destroy(Instantiate(BriviriaParticleBank.instance.comboRing_GO, transform.position - new Vector3(text_tktm.renderer.bounds.size.x/2*0.8f,-text_tktm.renderer.bounds.size.y/2*0.6f,0), Quaternion.identity),0.3f);
	}
	
}
