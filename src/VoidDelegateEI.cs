/// <summary>
/// A handler that receives one enemy instance and returns nothing.
/// </summary>
public delegate void VoidDelegateEI(EnemyInstance enemyInstance);
