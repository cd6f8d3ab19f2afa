// Stand-in for 2D Toolkit (tk2d): sprites. A sprite keeps its collection, sprite id, colour, scale and flips and
// builds its quad on the MeshFilter, so that renderer.bounds has the sprite's size; nothing is drawn.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] tk2dSpriteCollectionData collection;
	[SerializeField] int _spriteId;
	[SerializeField] Color _color = Color.white;
	[SerializeField] Vector3 _scale = Vector3.one;
	Mesh mesh;

	public int spriteId
	{
		get => _spriteId;
		set
		{
			_spriteId = value;
			Build();
			if (CurrentSprite?.material != null) renderer.sharedMaterial = CurrentSprite.material;
		}
	}
	public Color color { get => _color; set { _color = value; Build(); } }
	public Vector3 scale { get => _scale; set { _scale = value; Build(); } }
	public bool FlipX { set => scale = new Vector3(value ? -Mathf.Abs(_scale.x) : Mathf.Abs(_scale.x), _scale.y, _scale.z); }
	public bool FlipY { set => scale = new Vector3(_scale.x, value ? -Mathf.Abs(_scale.y) : Mathf.Abs(_scale.y), _scale.z); }

	protected tk2dSpriteDefinition CurrentSprite =>
		collection != null && _spriteId >= 0 && _spriteId < collection.spriteDefinitions.Length ? collection.spriteDefinitions[_spriteId] : null;

	// A sprite described without a collection keeps its sprites in one of its own.
	public int GetSpriteIdByName(string name)
	{
		if (collection == null) collection = gameObject.AddComponent<tk2dSpriteCollectionData>();
		return collection.GetSpriteIdByName(name);
	}

	public void SetSprite(string spriteName) => spriteId = GetSpriteIdByName(spriteName);
	public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId) { collection = newCollection; spriteId = newSpriteId; }
	public void SetSprite(tk2dSpriteCollectionData newCollection, string spriteName) { collection = newCollection; SetSprite(spriteName); }

	void Awake() => Build();

	protected virtual Rect Extent() => CurrentSprite?.rect ?? new Rect();

	protected void Build() => mesh = Quad(gameObject, mesh, Extent(), _scale, _color);

	// Puts a quad of the given extent and colour on the object's MeshFilter (adding it and a MeshRenderer if missing).
	internal static Mesh Quad(GameObject go, Mesh mesh, Rect r, Vector3 scale, Color color)
	{
		mesh ??= new Mesh { name = go.name };
		float x0 = r.xMin * scale.x, x1 = r.xMax * scale.x, y0 = r.yMin * scale.y, y1 = r.yMax * scale.y;
		mesh.vertices = new[] { new Vector3(x0, y0), new Vector3(x1, y0), new Vector3(x0, y1), new Vector3(x1, y1) };
		mesh.uv = new[] { Vector2.zero, new Vector2(1, 0), new Vector2(0, 1), Vector2.one };
		mesh.colors = new[] { color, color, color, color };
		mesh.triangles = new[] { 0, 2, 3, 0, 3, 1 };
		(go.GetComponent<MeshFilter>() ?? go.AddComponent<MeshFilter>()).sharedMesh = mesh;
		if (go.GetComponent<Renderer>() == null) go.AddComponent<MeshRenderer>();
		return mesh;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
	// A new object with a sprite showing the region of the texture, its collection made from the texture as a child.
	public static GameObject CreateFromTexture(Texture texture, tk2dSpriteCollectionSize size, Rect region, Vector2 anchor)
	{
		var data = tk2dSpriteCollectionData.CreateFromTexture(texture, size, new[] { "Unnamed" }, new[] { region }, new[] { anchor });
		var go = new GameObject("Sprite");
		go.AddComponent<tk2dSprite>().SetSprite(data, 0);
		data.transform.parent = go.transform;
		return go;
	}
}

// A nine-sliced sprite stretched to its dimensions (in pixels of its sprite), centred on the pivot.
public class tk2dSlicedSprite : tk2dBaseSprite
{
	[SerializeField] Vector2 _dimensions = new Vector2(50, 50);
	public Vector2 dimensions { get => _dimensions; set { _dimensions = value; Build(); } }

	protected override Rect Extent()
	{
		Vector2 t = CurrentSprite?.texelSize ?? Vector2.one;
		float w = _dimensions.x * t.x, h = _dimensions.y * t.y;
		return new Rect(-w / 2, -h / 2, w, h);
	}
}
