using UnityEngine;

/// <summary>
/// A bare behaviour for hosting coroutines on an object of its own.
/// </summary>
public class EmptyScript : MonoBehaviour
{
}
