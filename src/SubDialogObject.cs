using UnityEngine;

/// <summary>
/// Stacks a dialog's content from the top down, in the dialog's pixel units: texts, blank space
/// and rows of objects. GetResultAndClear hands over the stack and starts a new one.
/// </summary>
public static class SubDialogObject
{
	static Transform stack;
	static float y;

	static Transform Stack
	{
		get
		{
			if (stack == null)
				stack = new GameObject("SubDialogObject").transform;
			return stack;
		}
	}

	public static void AddText(string text, float characterSize, float lineSpacing)
	{
		Transform t = new GameObject("Text").transform;
		TextMesh textMesh = t.gameObject.AddComponent<TextMesh>();
		textMesh.text = text;
		textMesh.anchor = TextAnchor.UpperCenter;
		textMesh.characterSize = characterSize;
		textMesh.lineSpacing = lineSpacing;
		t.gameObject.AddComponent<MeshRenderer>();
		Place(t, 0, y);
		y -= characterSize * lineSpacing * 10f * text.Split('\n').Length;
	}

	public static void AddYSpace(float space)
	{
		y -= space;
	}

	/// <summary>The objects in a row, centred, spacing apart; the row is as high as the highest.</summary>
	public static void AddGO(Transform[] row, float spacing)
	{
		float width = -spacing, height = 0;
		foreach (Transform t in row)
		{
			Vector3 size = Size(t);
			width += size.x + spacing;
			height = Mathf.Max(height, size.y);
		}
		float x = -width / 2;
		foreach (Transform t in row)
		{
			Vector3 size = Size(t);
			Place(t, x + size.x / 2, y - height / 2);
			x += size.x + spacing;
		}
		y -= height;
	}

	public static Transform GetResultAndClear()
	{
		Transform result = Stack;
		stack = null;
		y = 0;
		return result;
	}

	static void Place(Transform t, float x, float atY)
	{
		t.parent = Stack;
		t.localPosition = new Vector3(x, atY, 0);
	}

	static Vector3 Size(Transform t)
	{
		return t.renderer != null ? t.renderer.bounds.size : Vector3.zero;
	}
}
