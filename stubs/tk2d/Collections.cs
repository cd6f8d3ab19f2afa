// Stand-in for 2D Toolkit (tk2d): sprite collections and their sizes. The atlases are art and are not shipped:
// a collection keeps its sprites' names and extents only.
using System;
using System.Linq;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
	public Rect rect;						// the quad around the pivot, in world units
	public Vector2 texelSize = Vector2.one;	// world units per pixel
	public Material material;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	// A name the collection does not list is taken as one of its sprites (the atlas itself is not shipped).
	public int GetSpriteIdByName(string name)
	{
		int id = Array.FindIndex(spriteDefinitions, d => d.name == name);
		if (id >= 0) return id;
		spriteDefinitions = spriteDefinitions.Append(new tk2dSpriteDefinition { name = name }).ToArray();
		return spriteDefinitions.Length - 1;
	}

	// One sprite per region of the texture; an anchor is in pixels from its region's top left.
	public static tk2dSpriteCollectionData CreateFromTexture(Texture texture, tk2dSpriteCollectionSize size, string[] names, Rect[] regions, Vector2[] anchors)
	{
		var data = new GameObject("SpriteCollection").AddComponent<tk2dSpriteCollectionData>();
		float texel = 1 / size.pixelsPerMeter;
		var material = new Material(Shader.Find("tk2d/BlendVertexColor")) { mainTexture = texture };
		data.spriteDefinitions = names.Select((n, i) => new tk2dSpriteDefinition
		{
			name = n,
			rect = new Rect(-anchors[i].x * texel, (anchors[i].y - regions[i].height) * texel, regions[i].width * texel, regions[i].height * texel),
			texelSize = new Vector2(texel, texel),
			material = material,
		}).ToArray();
		return data;
	}
}

public class tk2dSpriteCollectionSize
{
	public float orthoSize, width, height;
	public float pixelsPerMeter => height / (2 * orthoSize);

	// Sprites made for a screen of width x height pixels seen by an orthographic camera of this size.
	public static tk2dSpriteCollectionSize ForResolution(float orthoSize, float width, float height) =>
		new tk2dSpriteCollectionSize { orthoSize = orthoSize, width = width, height = height };
}
