// Stand-in for the Unity engine (UnityEngine): built-in components and assets. They keep their state;
// nothing is drawn, played or simulated. Art loaded from Resources is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool instanced;
		public Material sharedMaterial { get => shared; set { shared = value; instanced = false; } }
		public Material material
		{
			get
			{
				if (!instanced) { shared = shared == null ? new Material((Shader)null) : new Material(shared); instanced = true; }
				return shared;
			}
			set { shared = value; instanced = true; }
		}
		public Bounds bounds
		{
			get
			{
				Mesh m = GetComponent<MeshFilter>()?.sharedMesh;
				if ((m == null || m.vertices.Length == 0) && GetComponent<TextMesh>() is TextMesh text) return text.Bounds();
				if (m == null || m.vertices.Length == 0) return new Bounds(transform.position, Vector3.zero);
				Vector3[] w = m.vertices.Select(v => transform.TransformPoint(v)).ToArray();
				var min = new Vector3(w.Min(v => v.x), w.Min(v => v.y), w.Min(v => v.z));
				var max = new Vector3(w.Max(v => v.x), w.Max(v => v.y), w.Max(v => v.z));
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
		internal virtual Bounds WorldBounds => new Bounds(transform.position, Vector3.zero);
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Bounds WorldBounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
	}

	public class MeshFilter : Component
	{
		Mesh shared;
		bool instanced;
		public Mesh sharedMesh { get => shared; set { shared = value; instanced = false; } }
		public Mesh mesh
		{
			get
			{
				if (!instanced) { shared = shared == null ? new Mesh() : shared.Copy(); instanced = true; }
				return shared;
			}
			set { shared = value; instanced = true; }
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];
		public int vertexCount => vertices.Length;
		/// <summary>
		/// An empty body: this stub's Mesh keeps no bounds or normals, while Unity's recalculates
		/// both from the vertices.
		/// </summary>
		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
		internal Mesh Copy() => new Mesh { name = name, vertices = (Vector3[])vertices.Clone(), uv = (Vector2[])uv.Clone(), colors = (Color[])colors.Clone(), triangles = (int[])triangles.Clone() };
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5, fieldOfView = 60, depth, farClipPlane = 1000;
		public float far { get => farClipPlane; set => farClipPlane = value; }
		public bool orthographic = true;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float aspect => (float)Screen.width / Screen.height;
		/// <summary>
		/// When no camera is tagged MainCamera, this falls back to any active, enabled camera;
		/// Unity's Camera.main gives null in that case.
		/// </summary>
		public static Camera main => Engine.AllComponents().OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.tag == "MainCamera")
			?? Engine.AllComponents().OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled);
		public static Camera mainCamera => main;

		// Orthographic projection over the whole screen: screen pixels map to the camera's view box.
		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.TransformPoint(new Vector3(
			(p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect / transform.lossyScale.x,
			(p.y / Screen.height - 0.5f) * 2 * orthographicSize / transform.lossyScale.y, p.z));
		/// <summary>
		/// Like ScreenToWorldPoint, this always projects orthographically over the whole screen and
		/// ignores orthographic, fieldOfView and rect, while Unity uses fieldOfView for a
		/// perspective camera and maps into the camera's rect.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / (2 * orthographicSize * aspect) + 0.5f) * Screen.width, (l.y / (2 * orthographicSize) + 0.5f) * Screen.height, l.z);
		}
		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string clip = "Default";
		/// <summary>
		/// An unknown name makes a new state here, so Play always returns true; Unity's Animation
		/// indexer gives null for a clip it does not have, and Play returns false for it.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState { name = name };
		public bool Play() => Play(clip);
		public bool Play(string name) { foreach (var s in states.Values) s.enabled = false; var st = this[name]; st.enabled = true; return true; }
		public void Stop(string name) => this[name].enabled = false;
	}

	public class ParticleSystem : Component
	{
		public bool playOnAwake = true;
		public Color startColor = Color.white;
		public float startDelay, startSize = 1;
		/// <summary>
		/// These are empty bodies: this stub emits nothing, whereas Unity's Play starts emission
		/// and Clear removes live particles.
		/// </summary>
		public void Play() { }
		public void Stop() { }
		public void Clear() { }
	}

	public struct Particle
	{
		public Vector3 velocity;
	}

	public class ParticleEmitter : Component
	{
		public Particle[] particles = new Particle[0];
	}

	public class TextMesh : Component
	{
		public string text = "";
		public TextAnchor anchor;
		public TextAlignment alignment;
		public float characterSize = 1, lineSpacing = 1;
		public int fontSize;
		public Color color = Color.white;

		// The font is art and not shipped: a character is characterSize wide and a line characterSize * lineSpacing
		// high; rich-text tags take no room.
		internal Bounds Bounds()
		{
			string shown = System.Text.RegularExpressions.Regex.Replace(text ?? "", "<[^>]*>", "");
			string[] lines = shown.Split('\n');
			Vector3 size = shown == "" ? Vector3.zero : new Vector3(lines.Max(l => l.Length) * characterSize, lines.Length * characterSize * lineSpacing, 0);
			return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
		/// <summary>
		/// Every name finds a shader here, made on the first request and reused after that; Unity's
		/// Shader.Find gives null for a name it cannot find.
		/// </summary>
		public static Shader Find(string name) => found.TryGetValue(name, out var s) ? s : found[name] = new Shader { name = name };
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; name = shader?.name; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			foreach (var p in source.props) props[p.Key] = p.Value;
		}

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Vector2 mainTextureOffset { set => SetTextureOffset("_MainTex", value); }
		public Vector2 mainTextureScale { set => props["_MainTex_Scale"] = value; }

		T Get<T>(string key, T fallback) => props.TryGetValue(key, out var v) ? (T)v : fallback;
		public Color GetColor(string name) => Get(name, Color.white);
		public void SetColor(string name, Color c) => props[name] = c;
		public void SetFloat(string name, float f) => props[name] = f;
		public Texture GetTexture(string name) => Get<Texture>(name, null);
		public void SetTexture(string name, Texture t) => props[name] = t;
		public void SetTextureOffset(string name, Vector2 offset) => props[name + "_Offset"] = offset;
		public void SetMatrix(string name, Matrix4x4 m) => props[name] = m;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y) => pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public void Apply() { }
		public void Resize(int w, int h) { width = w; height = h; pixels = new Color[w * h]; }

		// Nothing is drawn, so the screen reads back as black.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.black);
		}

		// Lays the textures out in one row and returns each one's share of the atlas.
		public Rect[] PackTextures(Texture2D[] textures, int padding)
		{
			int w = textures.Sum(t => t.width + padding), h = textures.Max(t => t.height);
			var old = textures;
			Resize(Math.Max(w, 1), Math.Max(h, 1));
			var rects = new Rect[old.Length];
			int px = 0;
			for (int i = 0; i < old.Length; i++)
			{
				for (int y = 0; y < old[i].height; y++)
					for (int x = 0; x < old[i].width; x++) SetPixel(px + x, y, old[i].GetPixel(x, y));
				rects[i] = new Rect((float)px / width, 0, (float)old[i].width / width, (float)old[i].height / height);
				px += old[i].width + padding;
			}
			return rects;
		}

		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					foreach (float f in new[] { c.r, c.g, c.b, c.a }) raw.WriteByte((byte)Mathf.Clamp(Mathf.RoundToInt(f * 255), 0, 255));
				}
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new byte[13];
			Be(ihdr, 0, width); Be(ihdr, 4, height);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Be(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			Be(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head);
			s.Write(data);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in head.Skip(4).Concat(data))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			var c = new byte[4];
			Be(c, 0, (int)~crc);
			s.Write(c);
		}

		// Reads the size from a PNG header; the pixels stay blank.
		public bool LoadImage(byte[] data)
		{
			// Only PNG data is recognized; Unity's LoadImage also decodes JPG, which gives false
			// here.
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			Resize((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19], (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
			return true;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object { }
}
