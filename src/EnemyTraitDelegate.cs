/*
 * Declares a parameterless delegate type that returns an EnemyTrait.
 */
using UnityEngine;

public delegate EnemyTrait EnemyTraitDelegate();
