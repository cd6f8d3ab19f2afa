// Stand-in for 2D Toolkit (tk2d): the text mesh. Commit puts the text's quad on the MeshFilter, so that
// renderer.bounds has its extent; the font is art and not shipped, so a character cell is one unit square.
using System.Linq;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	Mesh mesh;

	void Awake() => Commit();

	public void Commit()
	{
		string[] lines = (text ?? "").Split('\n');
		float w = lines.Max(l => l.Length), h = lines.Length;
		mesh = tk2dBaseSprite.Quad(gameObject, mesh, new Rect(-w / 2, -h / 2, w, h), Vector3.one, color);
	}
}
