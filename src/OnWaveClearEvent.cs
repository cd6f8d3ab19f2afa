/*
 * Declares a parameterless void delegate type, named for the wave-clear event.
 */
using UnityEngine;


public delegate void OnWaveClearEvent();
