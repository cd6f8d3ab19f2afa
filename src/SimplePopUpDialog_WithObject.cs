using System.Collections.Generic;
using UnityEngine;

/// <summary>A SimplePopUpDialog that also lists objects (such as suggested teams) below its message.</summary>
public class SimplePopUpDialog_WithObject : SimplePopUpDialog
{
	public Transform content_T;

	public void Show(string title, string message, List<GameObject> objects, Transform center)
	{
		Show(title, message, center);
		for (int i = 0; i < objects.Count; i++) {
			objects[i].transform.parent = content_T;
			objects[i].transform.localPosition = new Vector3(0, -100 * i, 0);
		}
	}
}
