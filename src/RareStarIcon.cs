/*
 * Sets a rarity star's glow color and which of its two particle systems play on awake. SILVER
 * enables only the bright glow, GOLD and PLATINUM enable both with different tints, and other
 * rarities leave the systems unchanged.
 */
using UnityEngine;

public class RareStarIcon : MonoBehaviour
{
    public ParticleSystem effectBright_PS;
    public ParticleSystem effectFlash_PS;

    public void SetRare(Monster.RareType rare)
    {
        switch(rare)
        {
            case Monster.RareType.SILVER:
                // Color values are RGBA, so this is a white glow at 30% opacity.
                effectBright_PS.startColor = new Color(1f, 1f, 1f, 0.3f);
                effectBright_PS.playOnAwake = true;
                break;
            case Monster.RareType.GOLD:
                effectBright_PS.startColor = new Color(1f, 1f, 0f, 0.2f);
                effectBright_PS.playOnAwake = true;
                effectFlash_PS.playOnAwake = true;
                break;
            case Monster.RareType.PLATINUM:
                effectBright_PS.startColor = new Color(0.77f, 1f, 1f, 0.2f);
                effectBright_PS.playOnAwake = true;
                effectFlash_PS.playOnAwake = true;
                break;
        }
    }
}
