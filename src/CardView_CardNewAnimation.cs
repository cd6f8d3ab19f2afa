/*
 * Plays the new-card sequence. Play sets the card's backgrounds and starts _CardDrop, which spins
 * the card, starts the sparkle particles, sets the card straight at its resting height without a
 * drop tween, and then bobs it. After one second, _CardChange plays the burst, waits 0.9 s, fades
 * in the overlay over 0.3 s, hides the card, shadow and particles, and invokes the callback from
 * Play.
 */
using UnityEngine;
using System.Collections;

public class CardView_CardNewAnimation : iMonoBehaviour
{
    private System.Action _onComplete;
    public CardView_CardObject cardObject;
    public tk2dSprite cardObjectShadow;
    public tk2dSprite overlay_Sprite;

    public void Play(Card card, System.Action onComplete)
    {
        cardObject.Setup(card);
        _onComplete = onComplete;
        StartCoroutine(_CardDrop());
    }

    private IEnumerator _CardDrop() 
    {
        // Rotate negates its first argument, so -2 spins the card two full turns in the positive y
        // direction over 2 seconds.
        cardObject.Rotate(-2f, 2f);
        cardObject.PlaySparkingParticles();
        cardObjectShadow.gameObject.SetActive(true);

        yield return null;

        _MoveCardObject(1f);
        iTween.ValueTo(cardObject.gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "looptype", iTween.LoopType.pingPong,
            "onupdate", (System.Action<object>)((object newVal) =>
            {
                // Ping-pong keeps offset between 1 and 0.96, so y stays between -410 and -393.6.
                _MoveCardObject(1 - ((float)newVal) * 0.04f);
            })));

        AudioController.sfx.Play(TOS.SfxId.MONSTER_EVOLVE_01);

        yield return new WaitForSeconds(1.0f);
        StartCoroutine(_CardChange());
    }

    private IEnumerator _CardChange()
    {
        cardObject.PlayExplosionParticles();
        yield return new WaitForSeconds(0.9f);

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
        // Same mapping as the get animation but with a 410-unit drop: offset 1 gives y -410,
        // shadow x-scale 1 and alpha 0.5.
        cardObject.transform.localPosition = new Vector3(cardObject.transform.localPosition.x, offset * -410, cardObject.transform.localPosition.z);
        float offsetShadowScale = (1 - offset) * 3 + 1;
        cardObjectShadow.scale = new Vector3(offsetShadowScale, 1f, 1f);
        if (offset > -1) {
            float alpha = Mathf.Abs(offset) * 0.5f;
            cardObjectShadow.color = new Color(1f, 1f, 1f, alpha);
        }
    }
}
