/*
 * Plays the reveal that ends a card animation: a white flash, an expanding stone sprite, a rarity
 * badge and particle effects, then calls onComplete. Play starts the flash fade, the stone tweens
 * and the badge tween together and activates the monster view. When the 0.2-second flash fade
 * ends, the _CardChanged coroutine waits one second, swaps the particles, fades the badge and
 * invokes onComplete.
 */
using UnityEngine;
using TOS;

public class CardView_CardChangedAnimation : iMonoBehaviour
{
    public tk2dSprite overlay_Sprite;

    // [2013-7-24] finish effect. (blook light)
    public ParticleSystem finish01_PS, finish02_PS;

    // [2013-7-24] rare effect. (starts)
    public GameObject rare_GO;    
    public tk2dSprite rare_Sprite;
    public ParticleSystem rare01_PS;
    public ParticleSystem rare02_PS;


    // [2013-7-24] stones scaling effect.
    public tk2dSprite stones_Sprite;

    
    // [2013-7-24] Play ...
    public void Play( Card card, CardView_CardMonster monster, System.Action onComplete )
    {
        overlay_Sprite.color = new Color( 1, 1, 1, 1 );
        // [2013-7-24] play sound effect "進化出場"
        AudioController.sfx.Play(SfxId.MONSTER_EVOLVE_04);

        /// STONES SCALING UP
        Common.iTweenTo(gameObject, 0.2f, size =>
        {
            // update size
            stones_Sprite.scale = new Vector3(size, size, 1f);
        },
        () =>
        {
            // scaling down + alpha
            Common.iTweenTo(gameObject, 2.5f, offset => {
                // Second stone phase: at offset 0.5 the sprite is at scale 1.5 and alpha 0.5; at
                // offset 1 it reaches scale 2 and alpha 0.
                float scale = 1.0f + offset;
                float alpha = 1.0f - offset;

                stones_Sprite.scale = new Vector3(scale, scale, 1.0f);
                stones_Sprite.color = new Color(1f, 1f, 1f, alpha);
            },
            () =>
            {
            }, iTween.EaseType.easeInExpo
            );
        }, iTween.EaseType.linear );

        // [2013-7-24] play rare effect ...
        /// Prepare Rare effect
        switch (card.star)
        {
            // Stars 4, 5 and 6 pick a badge sprite; other star counts leave it unchanged.
            case 4: // gold
                rare_Sprite.SetSprite("Rare_Normal");
                break;
            case 5: // gold super
                rare_Sprite.SetSprite("Rare_Super");
                break;
            case 6: // platinum
                rare_Sprite.SetSprite("Rare_Legendary");
                break;
        }

        // [2013-7-24] monster active and fadeout
        monster.SetActive( true );
        monster.FadeOutOverlay();

        // [2013-8-8] Rare effect ...
        if (card.star >= 4)
        {
            // The badge is shown only for four stars or more and grows from scale 0. Alpha follows
            // offset and scale is 0.7 times offset, so offset 1 gives full alpha at scale 0.7.
            rare_Sprite.scale = new Vector3(0f, 0f, 0f);
            rare_GO.SetActive(true);
            /// Star FADE IN and Scaling UP
            Common.iTweenTo(rare_GO, 0.25f, offset =>
            {
                rare_Sprite.color = new Color(1f, 1f, 1f, offset);

                offset *= 0.7f;
                rare_Sprite.scale = new Vector3(offset, offset, offset);
            },
            () =>
            {

            }, iTween.EaseType.easeOutBack);
        }

        /// OVERLAY FADE OUT
        Common.iTweenTo(overlay_Sprite.gameObject, 0.2f, alpha => {
            overlay_Sprite.color = new Color(1, 1, 1, 1.0f - alpha);
        },
        () =>
        {
            StartCoroutine(_CardChanged( onComplete ));
        });
    }

    private System.Collections.IEnumerator _CardChanged( System.Action onComplete )
    {
        yield return new WaitForSeconds(1.0f);

		finish01_PS.Play ();
		finish02_PS.Play ();
        rare01_PS.Stop();
        rare02_PS.Stop();

        Common.iTweenTo(gameObject, 0.8f, alpha => {
            // Fades the badge over 0.8 seconds whatever the star count, then hands control back.
            rare_Sprite.color = new Color(1f, 1f, 1f, 1f - alpha);
        },
        () =>
        {
            onComplete();
        });
    }
}
