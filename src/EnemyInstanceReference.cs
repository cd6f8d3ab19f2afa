using UnityEngine;

public class EnemyInstanceReference : MonoBehaviour
{	
	public EnemyInstance enemyInstance;
}
