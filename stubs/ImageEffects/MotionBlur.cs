// Stand-in for Unity's Standard Assets image effect MotionBlur (a camera effect); nothing is drawn.
using UnityEngine;

public class MotionBlur : MonoBehaviour { }
