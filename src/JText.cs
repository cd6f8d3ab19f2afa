using UnityEngine;

/// <summary>A battle GUI label made by GUILib.addJText: its text, renderer, transform and a fixed colour.</summary>
public class JText : MonoBehaviour
{
	/// <summary>The fixed colours by index: white, red, yellow, green.</summary>
	static readonly Color[] _colors = { Color.white, Color.red, Color.yellow, Color.green };

	public Renderer myR;
	public Transform myT;
	public TextMesh textMesh;

	public string text
	{
		get { return textMesh.text; }
		set { textMesh.text = value; }
	}

	int _fixedColor;
	public int fixedColor
	{
		get { return _fixedColor; }
		set
		{
			_fixedColor = value;
			textMesh.color = _colors[Mathf.Clamp(value, 0, _colors.Length - 1)];
		}
	}
}
