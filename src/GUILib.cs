using System;
using UnityEngine;

/// <summary>
/// Builds battle GUI objects in GUI coordinates. Positions and sizes are shares (0 to 1) of the
/// current group (the whole screen unless beginGroup set one); the depth comes from the current GUI
/// layer. Each call leaves what it made in GUILibObject.tmp*.
/// </summary>
public static class GUILib
{
	static Rect _group = new Rect(0, 0, 1, 1);
	static int _outerLayer;
	static Shader _outerShader;
	static Mesh _quad;

	/// <summary>Depth of a layer (a GUIDepthLayer or its number): higher layers lie nearer the camera, ten units apart.</summary>
	public static float getLayerZPos(object layer) { return 500f - 10f * Convert.ToInt32(layer); }

	public static void startGUILayer(int layer)
	{
		_outerLayer = GUILibObject.currentGUILayer;
		GUILibObject.currentGUILayer = layer;
	}

	public static void endGUILayer() { GUILibObject.currentGUILayer = _outerLayer; }

	public static void beginGroup(float x, float y, float w, float h) { _group = new Rect(x, y, w, h); }

	public static void endGroup() { _group = new Rect(0, 0, 1, 1); }

	public static void startUsePureColorShader()
	{
		_outerShader = GUILibObject.currentGUIShader;
		GUILibObject.currentGUIShader = Shader.Find("GUI/PureColor");
	}

	public static void endUseGUIShader() { GUILibObject.currentGUIShader = _outerShader; }

	/// <summary>The GUI-camera point over a point seen by the main camera.</summary>
	public static Vector3 cameraPosToGUICameraPos(Vector3 position)
	{
		Camera main = Camera.main;
		if (main == null || GUILibObject.guiCamera == null || main == GUILibObject.guiCamera) return position;
		Vector3 screen = main.WorldToScreenPoint(position);
		Vector3 gui = GUILibObject.guiCamera.ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0));
		return new Vector3(gui.x, gui.y, position.z);
	}

	public static Transform addGO(float x, float y, float w, float h, Transform t)
	{
		t.position = _Position(x, y);
		t.localScale = Vector3.Scale(t.localScale, new Vector3(w, h, 1));
		_Keep(t.gameObject);
		return t;
	}

	/// <summary>A picture filling the rectangle; uv, when a Rect, picks the part of the texture shown.</summary>
	public static Transform addPic(float x, float y, float w, float h, Material material = null, object uv = null)
	{
		GameObject go = _New("GUIPic", x, y);
		go.transform.localScale = new Vector3(w * _group.width * GUILibObject.width, h * _group.height * GUILibObject.height, 1);
		go.AddComponent<MeshFilter>().sharedMesh = _Quad();
		Renderer r = go.AddComponent<MeshRenderer>();
		r.material = material != null ? material : new Material(GUILibObject.currentGUIShader);
		if (uv is Rect) {
			Rect rect = (Rect)uv;
			r.material.mainTextureOffset = new Vector2(rect.x, rect.y);
			r.material.mainTextureScale = new Vector2(rect.width, rect.height);
		}
		GUILibObject.tmpR = r;
		return go.transform;
	}

	/// <summary>A square picture whose side is a share of the screen width.</summary>
	public static Transform addPicRelateToWidth(float x, float y, float w, Material material, object uv)
	{
		return addPic(x, y, w, w * GUILibObject.widthToHeight, material, uv);
	}

	/// <summary>A picture that takes taps (it blocks what lies behind it).</summary>
	public static Transform addButton(float x, float y, float w, float h, Material material, object uv, Action onTap, Action onLongTap)
	{
		Transform t = addPic(x, y, w, h, material, uv);
		BoxCollider box = t.gameObject.AddComponent<BoxCollider>();
		box.center = new Vector3(0.5f, -0.5f, 0);
		Button button = t.gameObject.AddComponent<Button>();
		button.onTap = onTap;
		button.onLongTap = onLongTap;
		button.enableLongTap = onLongTap != null;
		return t;
	}

	public static Transform addText(float x, float y, float w, float h, string text, float fontSize, TextAnchor anchor = TextAnchor.UpperCenter)
	{
		GameObject go = _New("GUIText", x, y);
		TextMesh tm = go.AddComponent<TextMesh>();
		tm.text = text;
		tm.anchor = anchor;
		tm.characterSize = fontSize * GUILibObject.height;
		GUILibObject.tmpTextMesh = tm;
		GUILibObject.tmpR = go.AddComponent<MeshRenderer>();
		return go.transform;
	}

	public static Transform addJText(float x, float y, float scale, string text, float fontSize, TextAnchor anchor = TextAnchor.MiddleCenter)
	{
		Transform t = addText(x, y, 1, 1, text, fontSize * scale, anchor);
		JText jText = t.gameObject.AddComponent<JText>();
		jText.textMesh = GUILibObject.tmpTextMesh;
		jText.myR = GUILibObject.tmpR;
		jText.myT = t;
		GUILibObject.tmpJText = jText;
		return t;
	}

	/// <summary>A dark cover over the whole screen but the given rectangle, taking the taps outside it.</summary>
	public static Transform DrawMask(float x, float y, float w, float h, float alpha)
	{
		var mask = new GameObject("GUIMask");
		var material = new Material(Shader.Find("GUI/PureColor")) { color = new Color(0, 0, 0, alpha) };
		Rect[] parts = { new Rect(0, 0, 1, y), new Rect(0, y + h, 1, 1 - y - h), new Rect(0, y, x, h), new Rect(x + w, y, 1 - x - w, h) };
		foreach (Rect part in parts)
			if (part.width > 0 && part.height > 0) addButton(part.x, part.y, part.width, part.height, material, null, null, null).parent = mask.transform;
		_Keep(mask);
		return mask.transform;
	}

	static Vector3 _Position(float x, float y)
	{
		return new Vector3((_group.x + x * _group.width) * GUILibObject.width, -(_group.y + y * _group.height) * GUILibObject.height, getLayerZPos(GUILibObject.currentGUILayer));
	}

	static GameObject _New(string name, float x, float y)
	{
		var go = new GameObject(name);
		go.transform.position = _Position(x, y);
		_Keep(go);
		return go;
	}

	static void _Keep(GameObject go)
	{
		GUILibObject.tmpGO = go;
		GUILibObject.tmpT = go.transform;
	}

	// A unit quad hanging right and down from its origin, like the GUI coordinates.
	static Mesh _Quad()
	{
		if (_quad == null)
			_quad = new Mesh {
				vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, -1, 0), new Vector3(1, -1, 0) },
				uv = new[] { new Vector2(0, 1), new Vector2(1, 1), new Vector2(0, 0), new Vector2(1, 0) },
				triangles = new[] { 0, 1, 2, 2, 1, 3 }
			};
		return _quad;
	}
}
