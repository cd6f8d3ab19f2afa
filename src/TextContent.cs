using System.Text;
using UnityEngine;

/// <summary>
/// The text of a label. Text is shown through the TextMesh of the same object; with
/// autoLineBreak, lines are broken so that none is wider than lineLength (one characterSize per
/// character).
/// </summary>
public class TextContent : MonoBehaviour
{
	public TextMesh textmesh;
	public bool autoLineBreak;
	public float lineLength;

	string _text = string.Empty;
	public string Text
	{
		get { return _text; }
		set
		{
			_text = value ?? string.Empty;
			Commit();
		}
	}

	public void Commit()
	{
		if (textmesh == null) textmesh = GetComponent<TextMesh>();
		if (textmesh != null) textmesh.text = autoLineBreak && lineLength > 0 ? _Break(_text) : _text;
	}

	public void SetColorText(string text, Color color) { Text = Common.ColorText(text, color); }

	public void SetColorText(string text, int r, int g, int b, int a) { SetColorText(text, new Color(r / 255f, g / 255f, b / 255f, a / 255f)); }

	string _Break(string text)
	{
		int perLine = Mathf.Max(1, (int)(lineLength / Mathf.Max(textmesh.characterSize, 0.0001f)));
		var result = new StringBuilder();
		foreach (string line in text.Split('\n')) {
			if (result.Length > 0) result.Append('\n');
			for (int i = 0; i < line.Length; i += perLine) {
				if (i > 0) result.Append('\n');
				result.Append(line, i, Mathf.Min(perLine, line.Length - i));
			}
		}
		return result.ToString();
	}
}
