/*
 * Its OnGUI body is empty, so Unity's GUI calls draw nothing.
 */
using UnityEngine;

public class Tencent_Testing_Button : MonoBehaviour {
	
	void OnGUI()
	{
	}
	
	
}
