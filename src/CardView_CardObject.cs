/*
 * Holds the 3D card object used by the card animations: its spinning body, its front and back
 * sprites, and the particle systems the animation scripts start and stop. Setup only picks the
 * background sprite from the card's rarity.
 */
using UnityEngine;

public class CardView_CardObject : iMonoBehaviour
{
    public GameObject card_GO;
    public tk2dSprite cardBack_Sprite;
    public tk2dSprite cardFront_Sprite;
    public ParticleSystem drop_PS;
    public ParticleSystem sparking_PS;
    public ParticleSystem shinning_PS;
    public ParticleSystem sunShine_PS;
    public ParticleSystem hightSpark_PS;
    public ParticleSystem hightSpark2_PS;

    /// <summary>
    /// iTween.RotateBy reads amounts as full turns, and the sign is flipped here. So times 0.5
    /// turns the card half a turn in the negative y direction over duration seconds.
    /// </summary>
    public void Rotate(float times, float duration)
    {
        iTween.RotateBy(card_GO, iTween.Hash(
            "y", -1f * times,
            "time", duration));        
    }

    public void Setup(Card card)
    {
        // Any rarity without a case keeps the normal background; front and back always share the
        // same sprite name.
        string spriteFrame = "cardBackground-Normal";
        switch (card.rare)
        {
            case Monster.RareType.BRONZE: 
                spriteFrame = "cardBackground-Bronze";
                break;
            case Monster.RareType.SILVER:
                spriteFrame = "cardBackground-Silver";
                break;                
            case Monster.RareType.GOLD:
                spriteFrame = "cardBackground-Gold";
                break;
            case Monster.RareType.PLATINUM:
                spriteFrame = "cardBackground-Platinum";
                break;
        }
        cardBack_Sprite.SetSprite(spriteFrame);
        cardFront_Sprite.SetSprite(spriteFrame);
    }

    public void PlayDropParticles()
    {
        drop_PS.Play();
    }

    public void StopDropParticles()
    {
        
        drop_PS.Stop();
    }

    public void PlayShinningParticles()
    {
        shinning_PS.Play();
    }

    public void StopShinningParticles()
    {
        shinning_PS.Stop();
    }

    public void PlaySparkingParticles()
    {
        sparking_PS.Play();
    }

    public void PlayExplosionParticles()
    {
        // The burst starts three systems together; none of them are stopped here.
        sunShine_PS.Play();
        hightSpark_PS.Play();
        hightSpark2_PS.Play();
    }
}
