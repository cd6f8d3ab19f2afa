/*
 * Declares a parameterless delegate type that returns a non-generic IEnumerator.
 */
using UnityEngine;
using System.Collections;

public delegate System.Collections.IEnumerator IEnumeratorDelegate();
