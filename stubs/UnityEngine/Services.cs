// Stand-in for the Unity engine (UnityEngine): application, scenes and Resources read from descriptions under
// the Resources folder, PlayerPrefs in a file, screen, input, logging, HTTP (WWW), the Android bridge and the
// small services the game calls. Settings (environment variables): UNITY_RESOURCES (the Resources folder),
// UNITY_PERSISTENT_DATA_PATH (PlayerPrefs and saved files), UNITY_SCREEN (WIDTHxHEIGHT, default 640x960).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, IPhonePlayer = 8, Android = 11 }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		static string Setting(string name, string fallback) => Environment.GetEnvironmentVariable(name) is string v && v != "" ? v : fallback;
		public static string persistentDataPath => Directory.CreateDirectory(Setting("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-data"))).FullName;
		public static string temporaryCachePath => Directory.CreateDirectory(Path.Combine(persistentDataPath, "cache")).FullName;
		/// <summary>
		/// Always Android here, whatever machine this runs on; Unity reports the platform the
		/// player actually runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

		/// <summary>Set by Quit: the device closes the app, and no frame runs after it.</summary>
		public static bool hasQuit;

		public static void LoadLevel(string name) => Queue(name, false);
		public static AsyncOperation LoadLevelAdditiveAsync(string name) => Queue(name, true);

		// Like the engine, a level loads at the end of the current frame.
		static AsyncOperation Queue(string name, bool additive)
		{
			Engine.pendingLevel = name;
			Engine.pendingAdditive = additive;
			var op = new AsyncOperation();
			loads.Add(op);
			return op;
		}

		internal static void LoadNow(string name, bool additive)
		{
			if (!additive)
				foreach (var go in Engine.SceneObjects().Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToList()) Engine.DestroyNow(go);
			string file = Path.Combine(Resources.root, "Scenes", name + ".json");
			if (File.Exists(file)) Description.BuildScene(JsonDocument.Parse(File.ReadAllText(file)).RootElement);
			else Debug.LogError("Level '" + name + "' couldn't be loaded: no " + file);
			foreach (var op in loads) op.isDone = true;
			loads.Clear();
		}

		/// <summary>
		/// Only logs the address here; Unity opens it in the device's browser or in an app that
		/// handles it.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		public static void Quit() { hasQuit = true; Debug.Log("Application.Quit"); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static string rootPath;
		internal static string root => rootPath ??= Environment.GetEnvironmentVariable("UNITY_RESOURCES") is string r && r != "" ? r : Path.Combine(AppContext.BaseDirectory, "Resources");
		static Dictionary<string, string> artTypes;

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(root, path);
			bool wantsObject = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
			if (wantsObject && File.Exists(file + ".json"))
			{
				if (!cache.TryGetValue(path, out var prefab))
					cache[path] = prefab = Description.BuildTemplate(JsonDocument.Parse(File.ReadAllText(file + ".json")).RootElement);
				return type == typeof(Object) || type == typeof(GameObject) ? prefab : ((GameObject)prefab).GetComponent(type);
			}
			if (type == typeof(Object) || type == typeof(TextAsset))
				foreach (string ext in new[] { ".txt", ".bytes", ".csv", ".xml", ".json" })
					if (File.Exists(file + ext))
					{
						byte[] bytes = File.ReadAllBytes(file + ext);
						return new TextAsset { name = Path.GetFileName(path), text = Encoding.UTF8.GetString(bytes) };
					}
			if (type == typeof(TextAsset)) return null;
			return Placeholder(path, type);
		}

		// Art is not shipped: a blank object of the asked type stands in. An untyped load of art takes its type from
		// the list "placeholders.txt" (lines "path Type"), else it is a game object. A game object that has neither a
		// description nor a line there does not exist.
		static Object Placeholder(string path, Type type)
		{
			if (artTypes == null)
			{
				string list = Path.Combine(root, "placeholders.txt");
				artTypes = File.Exists(list) ? File.ReadAllLines(list).Select(l => l.Trim()).Where(l => l.Length > 0 && l.Contains(' '))
					.ToDictionary(l => l.Substring(0, l.LastIndexOf(' ')), l => l.Substring(l.LastIndexOf(' ') + 1)) : new Dictionary<string, string>();
			}
			bool art = artTypes.TryGetValue(path, out var t);
			if (type == typeof(Object))
				type = art ? Engine.FindType(t) : typeof(GameObject);
			if (!art && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))) return null;
			string name = Path.GetFileName(path);
			if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D(4, 4) { name = name };
			if (type == typeof(Material)) return new Material(Shader.Find("Diffuse")) { name = name };
			if (type == typeof(AudioClip)) return new AudioClip { name = name };
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				if (!cache.TryGetValue(path, out var go))
				{
					Engine.buildingTemplate = true;
					try { cache[path] = go = new GameObject(name); }
					finally { Engine.buildingTemplate = false; }
				}
				return type == typeof(GameObject) ? go : null;
			}
			return (Object)Activator.CreateInstance(type, true);
		}

		/// <summary>
		/// Does nothing here; Unity unloads the given asset's data from memory.
		/// </summary>
		public static void UnloadAsset(Object asset) { }
		/// <summary>
		/// Reports done at once and frees nothing here; Unity unloads assets that are no longer
		/// referenced, which can take more than one frame.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
	}

	/// <summary>Builds objects from a scene or prefab description (JSON): name, active, layer, tag, position,
	/// rotation (Euler), scale, components [{type, enabled, fields}], children. A field holds a value of its type,
	/// {"ref": "path/from/root"} for an object of the description, or {"resource": "path"} for Resources.Load.</summary>
	static class Description
	{
		internal static GameObject BuildTemplate(JsonElement root)
		{
			var pending = new List<(Component, JsonElement)>();
			GameObject go;
			Engine.buildingTemplate = true;
			try { go = Build(root, null, pending); }
			finally { Engine.buildingTemplate = false; }
			foreach (var (c, fields) in pending) Apply(c, fields, new[] { go.transform }, true);
			return go;
		}

		internal static void BuildScene(JsonElement scene)
		{
			var pending = new List<(Component, JsonElement)>();
			var roots = scene.GetProperty("roots").EnumerateArray().Select(r => Build(r, null, pending)).ToList();
			foreach (var (c, fields) in pending) Apply(c, fields, roots.Select(r => r.transform).ToArray(), false);
			foreach (var go in roots) if (go.activeInHierarchy) Engine.ActivationChanged(go, true);
		}

		static GameObject Build(JsonElement d, Transform parent, List<(Component, JsonElement)> pending)
		{
			var go = new GameObject(d.TryGetProperty("name", out var n) ? n.GetString() : "GameObject");
			go.transform.parent = parent;
			if (d.TryGetProperty("active", out var a)) go.activeSelfValue = a.GetBoolean();
			if (d.TryGetProperty("layer", out var l)) go.layer = l.GetInt32();
			if (d.TryGetProperty("tag", out var tg)) go.tag = tg.GetString();
			if (d.TryGetProperty("position", out var p)) go.transform.localPosition = (Vector3)Convert(p, typeof(Vector3), null, false);
			if (d.TryGetProperty("rotation", out var r)) go.transform.localEulerAngles = (Vector3)Convert(r, typeof(Vector3), null, false);
			if (d.TryGetProperty("scale", out var s)) go.transform.localScale = (Vector3)Convert(s, typeof(Vector3), null, false);
			if (d.TryGetProperty("components", out var cs))
				foreach (var c in cs.EnumerateArray())
				{
					var comp = (Component)Activator.CreateInstance(Engine.FindType(c.GetProperty("type").GetString()), true);
					go.Attach(comp);
					if (comp is Behaviour b && c.TryGetProperty("enabled", out var e)) b.enabled = e.GetBoolean();
					if (c.TryGetProperty("fields", out var f)) pending.Add((comp, f));
				}
			if (d.TryGetProperty("children", out var ch))
				foreach (var child in ch.EnumerateArray()) Build(child, go.transform, pending);
			return go;
		}

		static void Apply(object c, JsonElement fields, Transform[] roots, bool template)
		{
			foreach (var f in fields.EnumerateObject())
			{
				const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
				FieldInfo fi = null;
				for (Type t = c.GetType(); t != null && fi == null; t = t.BaseType) fi = t.GetField(f.Name, all | BindingFlags.DeclaredOnly);
				if (fi != null) { fi.SetValue(c, Convert(f.Value, fi.FieldType, roots, template)); continue; }
				PropertyInfo pi = c.GetType().GetProperty(f.Name, all) ?? throw new ArgumentException(c.GetType().Name + " has no field " + f.Name);
				pi.SetValue(c, Convert(f.Value, pi.PropertyType, roots, template));
			}
		}

		static object Convert(JsonElement v, Type t, Transform[] roots, bool template)
		{
			if (v.ValueKind == JsonValueKind.Null) return null;
			if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				var items = v.EnumerateArray().Select(x => Convert(x, e, roots, template)).ToList();
				if (!t.IsArray) { var list = (IList)Activator.CreateInstance(t); items.ForEach(x => list.Add(x)); return list; }
				var arr = Array.CreateInstance(e, items.Count);
				for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
				return arr;
			}
			if (typeof(Object).IsAssignableFrom(t))
			{
				if (v.TryGetProperty("resource", out var res)) return Resources.Load(res.GetString(), t);
				string path = v.GetProperty("ref").GetString();
				Transform target = template ? (path == "" ? roots[0] : roots[0].Find(path)) : Find(roots, path);
				if (target == null) throw new ArgumentException("No object " + path);
				return t == typeof(GameObject) ? target.gameObject : t == typeof(Transform) ? target : (object)target.GetComponent(t);
			}
			float[] n = v.ValueKind == JsonValueKind.Array ? v.EnumerateArray().Select(x => x.GetSingle()).ToArray() : null;
			if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
			if (t == typeof(Vector2)) return new Vector2(n[0], n[1]);
			if (t == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
			if (t == typeof(Rect)) return new Rect(n[0], n[1], n[2], n[3]);
			if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt32());
			// A [Serializable] class of the game (it may hold references) is described by its fields, as a component is.
			if (v.ValueKind == JsonValueKind.Object && t.IsClass && t.IsSerializable && t.Namespace?.StartsWith("System") != true)
			{
				object o = Activator.CreateInstance(t, true);
				Apply(o, v, roots, template);
				return o;
			}
			return v.Deserialize(t, new JsonSerializerOptions { IncludeFields = true });
		}

		static Transform Find(Transform[] roots, string path)
		{
			string first = path.Split('/')[0];
			Transform root = roots.FirstOrDefault(r => r.name == first);
			return root == null || path == first ? root : root.Find(path.Substring(first.Length + 1));
		}
	}

	public static class PlayerPrefs
	{
		// Read from the file on each call and written at each change, as the device's storage holds it.
		static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
		static Dictionary<string, string> Values => System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();

		static string Get(string key, char kind) => Values.TryGetValue(key, out var v) && v[0] == kind ? v.Substring(2) : null;
		static void Set(string key, char kind, string value) { var values = Values; values[key] = kind + ":" + value; Write(values); }
		static void Write(Dictionary<string, string> values) => System.IO.File.WriteAllText(File, JsonSerializer.Serialize(values));

		public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
		public static void SetString(string key, string value) => Set(key, 's', value);
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteKey(string key) { var values = Values; values.Remove(key); Write(values); }
		public static void Save() { }
	}

	public static class Screen
	{
		static int[] Size => (Environment.GetEnvironmentVariable("UNITY_SCREEN") ?? "640x960").Split('x').Select(int.Parse).ToArray();
		public static int width => Size[0];
		public static int height => Size[1];
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

		/// <summary>The device's part: a key pressed during the next frame.</summary>
		public static void PressKey(KeyCode key) => pressed.Add(key);
		internal static void EndFrame() => pressed.Clear();
	}

	public class WWWForm
	{
		readonly List<string> fields = new List<string>();
		public void AddField(string name, string value) => fields.Add(WWW.EscapeURL(name) + "=" + WWW.EscapeURL(value));
		public void AddField(string name, int value) => AddField(name, value.ToString());
		public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields));
		public Dictionary<string, string> headers => new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" };
	}

	/// <summary>HTTP (and file://) requests; isDone turns true when the answer has come, and a coroutine can wait on it.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool done;
		public string url { get; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string error { get; private set; }

		public WWW(string url) : this(url, (byte[])null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		static readonly List<Task> pending = new List<Task>();
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			var task = Task.Run(() => Fetch(postData, headers));
			lock (pending) pending.Add(task);
		}

		// A frame waits a little for answers in flight, so that runs do not depend on the machine's speed.
		internal static void AwaitPending(int milliseconds)
		{
			Task[] tasks;
			lock (pending) { pending.RemoveAll(t => t.IsCompleted); tasks = pending.ToArray(); }
			if (tasks.Length > 0) Task.WaitAll(tasks, milliseconds);
		}

		async Task Fetch(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				if (url.StartsWith("file://")) { bytes = File.ReadAllBytes(new Uri(url).LocalPath); return; }
				var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
					request.Content.Headers.TryAddWithoutValidation("Content-Type", headers != null && headers.TryGetValue("Content-Type", out var ct) ? ct : "application/x-www-form-urlencoded");
				}
				if (headers != null)
					foreach (var h in headers.Where(h => h.Key != "Content-Type")) request.Headers.TryAddWithoutValidation(h.Key, h.Value);
				using var response = await http.SendAsync(request);
				bytes = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; }
			finally { done = true; }
		}

		public bool isDone => done;
		public string text => Encoding.UTF8.GetString(bytes);
		public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
		/// <summary>
		/// Empty here; in Unity, Dispose releases the request and aborts it if it is still running.
		/// </summary>
		public void Dispose() { }

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
		public static string UnEscapeURL(string s) => WebUtility.UrlDecode(s);
	}

	/// <summary>Names the Java class that a stand-in class plays for AndroidJavaClass (stand-in only).</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class JavaClassAttribute : Attribute
	{
		public readonly string name;
		public JavaClassAttribute(string name) { this.name = name; }
	}

	/// <summary>Calls the static methods of a Java class; here, of the stand-in class marked with its name.</summary>
	public class AndroidJavaClass : IDisposable
	{
		readonly Type type;
		public AndroidJavaClass(string className)
		{
			type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
				.FirstOrDefault(t => t.GetCustomAttribute<JavaClassAttribute>()?.name == className)
				?? throw new Exception("AndroidJavaClass: java.lang.ClassNotFoundException: " + className);
		}
		object Invoke(string method, object[] args)
		{
			MethodInfo m = type.GetMethod(method, BindingFlags.Static | BindingFlags.Public) ?? throw new Exception("java.lang.NoSuchMethodError: " + method);
			return m.Invoke(null, args.Length == 0 && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(object[]) ? new object[] { args } : args);
		}
		public void CallStatic(string method, params object[] args) => Invoke(method, args);
		public T CallStatic<T>(string method, params object[] args) => (T)Invoke(method, args);
		/// <summary>
		/// Empty here; Unity's Dispose releases the Java class reference that the object holds.
		/// </summary>
		public void Dispose() { }
	}

	public static class Social
	{
		/// <summary>The device's player: signing in always succeeds (the account is the machine's own).</summary>
		public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();
		class LocalUser : SocialPlatforms.ILocalUser
		{
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		}
		/// <summary>
		/// Only logs here, as does the leaderboard call below; Unity opens the platform's
		/// achievements or leaderboard screen.
		/// </summary>
		public static void ShowAchievementsUI() => Debug.Log("Social: achievements shown");
		public static void ShowLeaderboardUI() => Debug.Log("Social: leaderboard shown");
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static float fogStartDistance, fogEndDistance;
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Casts the ray against the enabled colliders' world boxes on the layers of the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = default;
			float best = distance;
			foreach (var c in Engine.AllComponents().OfType<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0))
			{
				Bounds b = c.WorldBounds;
				// Because near starts at 0, a ray whose origin lies inside a box hits that box at
				// distance 0 here. Unity's Raycast does not detect colliders that contain the
				// ray's origin.
				float near = 0, far = best;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
					if (Mathf.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
					miss = near > far;
				}
				if (miss || near > best) continue;
				best = near;
				hit = new RaycastHit { transform = c.transform, collider = c };
			}
			return hit.collider != null;
		}
	}

	/// <summary>The device's description; here, the machine's.</summary>
	public static class SystemInfo
	{
		public static string deviceModel => Environment.MachineName;
		public static string operatingSystem => Environment.OSVersion.VersionString;
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
		public static string deviceUniqueIdentifier => Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + Environment.UserName))).ToLowerInvariant();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(System.Action<bool> callback);
	}
}
