/*
 * Declares a parameterless delegate type that returns an EnemyAttribute.
 */
using UnityEngine;

public delegate EnemyAttribute EnemyAttributeDelegate();
