/*
 * Shows a timed boss alert. The background gets an Animate_Alpha over 0 to 0.3, and two banner
 * textures scroll in opposite directions every frame. After 2.5 seconds all three fade to zero
 * over 0.5 seconds. Only the background's fade carries the EndAlert callback, which destroys the
 * whole object.
 */
using UnityEngine;
using System.Collections;

public class BossBattleAlert : MonoBehaviour {
	public Renderer upperBanner_R;
	public Renderer lowerBanner_R;
	
	public GameObject backGround_GO;
	
	public float bannerTex_Vel;
	public Vector3 bannerTex_Sca = new Vector3(10, 1, 1);
	
	float upperBannerTex_Pos;
	float lowerBannerTex_Pos;
	
	// Use this for initialization
	void Start () {
		float[] colorArray = {0f,0.3f};
		backGround_GO.AddComponent<Animate_Alpha>().init(colorArray, 0.5f, CurveMode.linear, 2.5f, AniEndAction.destroyScript, null);

		// Called once here so the banner matrices are set before the first frame renders.
		UpdateBanner();

        StartCoroutine(WaitForDie(2.5f));
	}
	
	void Update () {
		UpdateBanner();
	}

    //because the Wait function doesn't halt, it needs this seperate function
    IEnumerator WaitForDie(float time){
        yield return new WaitForSeconds(time);

        CloseMySelf();
    }
	
	void UpdateBanner(){
		// The offsets grow without bound; e.g. a velocity of 0.6 at 60 fps adds 0.01 per frame,
		// the upper offset forward and the lower one backward.
		float tVel = bannerTex_Vel*Time.deltaTime;
		
		upperBannerTex_Pos += tVel;
		lowerBannerTex_Pos -= tVel;
		
		upperBanner_R.material.SetMatrix("_theMatrix", MathLib.GetSTMatrix(bannerTex_Sca, new Vector3(upperBannerTex_Pos,0,0)));
		lowerBanner_R.material.SetMatrix("_theMatrix", MathLib.GetSTMatrix(bannerTex_Sca, new Vector3(lowerBannerTex_Pos,0,0)));
	}
	
	void CloseMySelf(){
		Color tColor = backGround_GO.renderer.material.color;
		// Forced to 0.3 so the closing fade always starts from that alpha.
		tColor.a = 0.3f;
		backGround_GO.renderer.material.color = tColor;
		
		upperBanner_R.gameObject.AddComponent<AnimateOnce_Alpha>().init(0f, 0.5f, AniEndAction.destroyScript, null);	//UnityEngine.Object is ambiguous...
		lowerBanner_R.gameObject.AddComponent<AnimateOnce_Alpha>().init(0f, 0.5f, AniEndAction.destroyScript, null);
		
		AnimateOnce_Alpha a = backGround_GO.AddComponent<AnimateOnce_Alpha>();
		a.init(0f, 0.5f, AniEndAction.destroyScript, EndAlert);
	}
	
	void EndAlert(Transform t){
		Destroy(gameObject);
	}
}
