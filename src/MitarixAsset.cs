/*
 * Registers itself with the GamePlay instance on Awake, which exposes both HP bar transforms.
 */
using UnityEngine;

public class MitarixAsset : MonoBehaviour
{
    public Transform enemyHPBar;
	public Transform playerHPBar;

	private void Awake()
	{
		GamePlay.getInstance().mitarixAsset = this;
	}
}
