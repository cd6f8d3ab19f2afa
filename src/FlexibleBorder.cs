using UnityEngine;

/// <summary>A panel behind lines of text that grows by whole cells of cellSize.</summary>
public class FlexibleBorder : MonoBehaviour
{
	public Vector2 cellSize = Vector2.one;

	public void Scale(int columns, int rows)
	{
		transform.localScale = new Vector3(cellSize.x * columns, cellSize.y * rows, 1);
	}
}
