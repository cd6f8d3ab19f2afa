/*
 * Plays a card cut-in. AddUpdateEvent starts every flash particle but the first and hooks
 * FlashEffectScale onto UpdateControl.myEvent. That handler grows the particles each frame, and
 * after 1.2 seconds it hides the card renderers, stops all particles, unhooks itself and spawns a
 * burst effect.
 */
using UnityEngine;

public class CutInCard : MonoBehaviour {
	
	public GameObject cardObject;
	public ParticleSystem[] flashEffect;
	public Renderer[] cardRendererArray;
	private float time;
	private bool InitBrust= false;
	
	void Awake () {
		flashEffect=cardObject.GetComponentsInChildren<ParticleSystem>();
	}
	
	public void CardAnimationPLay()
	{
		cardObject.animation.Play();
	}
	
	public void PlayFlashEffect()
	{
		foreach (ParticleSystem particle in flashEffect)
		{
			if (particle != flashEffect[0])
			{
				particle.Play();
			}
		}
	}
	
	public void StopFlashEffect()
	{
		foreach (Renderer renderer in cardRendererArray)
		{
			renderer.enabled = false;
		}
		
		foreach (ParticleSystem particle in flashEffect){
			particle.Stop();
		}
	}
	
	public void FlashEffectScale(){
		time = time + Time.deltaTime;
		
		foreach (ParticleSystem particle in flashEffect){
			// This needs at least two particle systems. The second one grows by 4 units per
			// second, and the others grow by 20% of their own size per second.
			if (particle == flashEffect[1]){
				particle.startSize += 4 * Time.deltaTime;
			}else{
				particle.startSize += particle.startSize * 0.2f * Time.deltaTime;
			}
		}
		
		if (time > 1.2f){
			StopFlashEffect();
			UpdateControl.myEvent -= FlashEffectScale;
			
			GameObject brustEffect = (GameObject)Instantiate(Resources.Load("CutIn/Brust"),
					transform.position,
					Quaternion.identity) as GameObject;
			Destroy(brustEffect, 2.0f);
			
		}
	}
	
	public void AddUpdateEvent(){
		PlayFlashEffect();
		UpdateControl.myEvent += FlashEffectScale;
	}
}
