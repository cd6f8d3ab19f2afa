/*
 * Fades the sprite toward transparent: its drawn alpha is one minus the field, which rises by
 * 1/time each second.
 */
using UnityEngine;

public class CardRareEffect : MonoBehaviour
{
	public tk2dSprite Sprite_tkS;
	public float time;
	public float alpha;

	void Update(){
		
		alpha = alpha + Time.deltaTime/time;
		
		Sprite_tkS.color = new Color(1f,1f,1f, 0f+1f-alpha);
		
	}

}
