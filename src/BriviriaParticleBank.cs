using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The battle's particle effects, set on the GamePlay scene, and the pools of magic balls (one
/// per element, 0 to 6).
/// </summary>
public class BriviriaParticleBank : MonoBehaviour
{
	public static BriviriaParticleBank instance;

	public Object ComboEffect_PS2, comboRing_GO, HitEffectForRecover, Money_PS;
	public Transform EffectPos_T;
	// Hit effects by element (0 to 5, then the same six for big combos); those flagged start on
	// the ground under the enemy.
	public Object[] smallEffect, middleEffect;
	public bool[] InitInGroundSmallEffect, InitInGroundMiddleEffect;
	public MagicBall magicBallPrefab;
	public Pool[] trailPoolArray;

	void Awake()
	{
		instance = this;
		trailPoolArray = new Pool[Element.NUM_ELEMENT];
		for (int i = 0; i < trailPoolArray.Length; i++)
			trailPoolArray[i] = new Pool { prefab = magicBallPrefab, parent = transform };
	}

	public MagicBall GetMagicBall(int element)
	{
		MagicBall ball = trailPoolArray[element].GetObject();
		ball.mElement = element;
		return ball;
	}

	/// <summary>
	/// Balls that have landed wait here, inactive, for the next throw.
	/// </summary>
	public class Pool
	{
		public MagicBall prefab;
		public Transform parent;
		readonly Stack<MagicBall> free = new Stack<MagicBall>();

		public MagicBall GetObject()
		{
			MagicBall ball = free.Count > 0 ? free.Pop() : (MagicBall)Instantiate(prefab);
			ball.transform.parent = parent;
			ball.gameObject.SetActive(true);
			return ball;
		}

		public void ReleaseObject(GameObject go)
		{
			go.SetActive(false);
			free.Push(go.GetComponent<MagicBall>());
		}
	}
}
