/*
 * Plays the card-obtained sequence as a chain of coroutines and tweens. Play stores the card and
 * callback and starts _CardDrop; its drop tween ends by starting _CardDropped, which starts a
 * looping bob and then _CardChange. _CardChange fades in the overlay, hides the card, shadow and
 * particles, and finally invokes the callback given to Play, which must be non-null.
 * _MoveCardObject turns one offset value into both the card's height and the shadow's size.
 */
using UnityEngine;
using System.Collections;

public class CardView_CardGetAnimation : iMonoBehaviour
{
    private System.Action _onComplete;
    public CardView_CardObject cardObject;
    public tk2dSprite cardObjectShadow;
    public tk2dSprite overlay_Sprite;
    private Card _card;

    public void Play(Card card, System.Action onComplete)
    {
        _card = card;
        cardObject.Setup(card);
        _onComplete = onComplete;
        StartCoroutine(_CardDrop());        
    }

    private IEnumerator _CardDrop() 
    {
        AudioController.sfx.Play(TOS.SfxId.MONSTER_EVOLVE_03);
        yield return null;
        
        cardObject.Rotate(0.5f, 2f);
        // The checks are not exclusive: every threshold the rarity reaches with >= adds its own
        // particles.
        if (_card.rare >= Monster.RareType.SILVER)
        {
            cardObject.PlayDropParticles();
        }
        if (_card.rare >= Monster.RareType.GOLD)
        {
            cardObject.PlayShinningParticles();
        }
        if (_card.rare >= Monster.RareType.PLATINUM)
        {
            cardObject.PlaySparkingParticles();
        }

        cardObjectShadow.gameObject.SetActive(true);
        Common.iTweenTo(cardObject.gameObject, 0.5f, (float offset) => 
        {
            _MoveCardObject(offset); 
        },
        () => 
        {
            StartCoroutine(_CardDropped());
        }, iTween.EaseType.easeOutCirc);
    }

    private IEnumerator _CardDropped()
    {
        AudioController.sfx.Play(TOS.SfxId.MONSTER_EVOLVE_01);
        yield return null;

        cardObject.StopDropParticles();
        iTween.ValueTo(cardObject.gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "looptype", iTween.LoopType.pingPong,
            "onupdate", (System.Action<object>)((object newVal) =>
            {
                // Ping-pong between 0 and 1 keeps the card bobbing near rest: offset runs from 1
                // to 0.96, so y runs from -420 to -403.2.
                _MoveCardObject(1 - ((float)newVal) * 0.04f);
            })));

        StartCoroutine(_CardChange());
    }

    private IEnumerator _CardChange()
    {
        cardObject.PlayExplosionParticles();
        yield return new WaitForSeconds(0.4f);

        Common.iTweenTo(overlay_Sprite.gameObject, 0.3f, (float alpha) => 
        {
            overlay_Sprite.color = new Color(1, 1, 1, alpha);
        },
        () =>
        {
            cardObject.SetActive(false);
            cardObjectShadow.gameObject.SetActive(false);
            cardObject.shinning_PS.Stop();
            cardObject.sparking_PS.Stop();
			cardObject.shinning_PS.Clear();
            cardObject.sparking_PS.Clear();
            _onComplete.Invoke();
        }, iTween.EaseType.linear);        
    }

    private void _MoveCardObject(float offset)
    {
        // Offset 1 puts the card at y -420 with shadow x-scale 1 and alpha 0.5; offset 0 puts it
        // at y 0 with scale 4 and alpha 0.
        cardObject.transform.localPosition = new Vector3(cardObject.transform.localPosition.x, offset * -420, cardObject.transform.localPosition.z);
        float offsetShadowScale = (1 - offset) * 3 + 1;
        cardObjectShadow.scale = new Vector3(offsetShadowScale, 1f, 1f);
        if (offset > -1) {
            float alpha = Mathf.Abs(offset) * 0.5f;
            cardObjectShadow.color = new Color(1f, 1f, 1f, alpha);
        }
    }
}
