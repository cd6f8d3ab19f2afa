/*
 * Runs one of two evolution animations on the linked EvoluteEffect2, reading the materials from
 * Game.runtimeData.monsterEvolveTarget.evolutionRule. The final-evolution path records each
 * material's rarity and reparents the monster under a scaling pivot. The other path builds a card
 * icon per material for the effect to render. After the shared effect setup, it plays a named
 * animation clip and invokes the callback after a fixed wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardView_EvoAnimation : MonoBehaviour
{
	private System.Action _onComplete;
	public EvoluteEffect2 evoluteEffect;
	
	private CardIcon[] _cardIcons;

	public bool isFinalEvolute = false;
	public int[] rareByEvolutionRule;


	public void Play(Card card, System.Action onComplete)
    {
		_onComplete = onComplete;
		if(isFinalEvolute)
        {
        
			// Each rule entry becomes a temporary Card only so its rarity can be read as an int.
			rareByEvolutionRule = new int[Game.runtimeData.monsterEvolveTarget.evolutionRule.Count];
			for(int i =0; i < rareByEvolutionRule.Length; ++i)
            {
				Card _mockCard = new Card(Game.runtimeData.monsterEvolveTarget.evolutionRule[i]);
				rareByEvolutionRule[i] = (int)_mockCard.rare;
				
				// Places the scale pivot half the monster's rendered height above its position,
				// then parents the monster to that pivot.
				evoluteEffect.scaleBaseMonster_T.position = evoluteEffect.monster_GO.transform.position + new Vector3(0, evoluteEffect.monster_GO.renderer.bounds.size.y / 2, 0);
				evoluteEffect.monster_GO.transform.parent = evoluteEffect.scaleBaseMonster_T;
			
			}
	
		}
        else
        {
			_cardIcons = new CardIcon[Game.runtimeData.monsterEvolveTarget.evolutionRule.Count];
			for(int i = 0; i < _cardIcons.Length; ++i)
            {
                _cardIcons[i] = CardIcon.Create(new Card(Game.runtimeData.monsterEvolveTarget.evolutionRule[i], 1), null);	
			}
		}

		evoluteEffect.light_R.material.color = new Color(0f, 0f, 0f, 1f);
		evoluteEffect.heigth = Game.runtimeData.monsterEvolveTarget.height;
		evoluteEffect.GetFoodData(Game.runtimeData.monsterEvolveTarget.evolutionRule.Count);
		
		if(isFinalEvolute)
        {
			evoluteEffect.SetCardRareUv2((int)card.rare,evoluteEffect.evoulteCard_GO);
			evoluteEffect.animation.Play("NewEvolutePross");
			// The callback fires after a fixed delay per clip: 2 s on this path and 3.6666667 s on
			// the other. It does not wait for the clip to report an end.
			StartCoroutine(_End(2f));		
        }
        else
        {
			evoluteEffect.Setfood_GORender(_cardIcons);
			evoluteEffect.animation.Play("EvolutePross");
			StartCoroutine(_End(3.6666667f));
		}
    }
	
	/// <summary>
	/// Waits the given seconds, then invokes the stored callback, which must be set.
	/// </summary>
	private IEnumerator _End(float time) 
	{
		yield return new WaitForSeconds(time);
		_onComplete.Invoke();
	}
}
