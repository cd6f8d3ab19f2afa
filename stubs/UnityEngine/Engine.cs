// Stand-in for the Unity engine (UnityEngine): the frame loop. `Engine` is this stand-in's own class (Unity has
// none): the host and the tests drive frames with Engine.Step(dt). It keeps the scene's objects, runs the
// MonoBehaviour lifecycle, coroutines, Invoke and destruction, and clones objects for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Invocation { public string method; public float at, repeat; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static readonly Queue<Action> mainThreadQueue = new Queue<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static bool buildingTemplate;
		internal static string pendingLevel;
		internal static bool pendingAdditive;

		/// <summary>Exceptions thrown by game code inside Awake, Start, Update, coroutines and messages; logged and kept.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed && !g.isTemplate).ToList();
		internal static IEnumerable<Component> AllComponents() => SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed).ToList();
		static IEnumerable<MonoBehaviour> Behaviours() => SceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed).ToList();

		internal static void Register(GameObject go) => objects.Add(go);

		public static Type FindType(string name)
		{
			if (types.TryGetValue(name, out var t)) return t;
			// The program's assemblies load lazily: load those beside it before looking.
			foreach (string dll in System.IO.Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
				try { Assembly.Load(AssemblyName.GetAssemblyName(dll)); } catch (Exception) { }
			t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null)
				?? AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null); } })
					.FirstOrDefault(x => x.Name == name || x.FullName == name);
			return types[name] = t ?? throw new ArgumentException("No type " + name);
		}

		/// <summary>Runs an action at the start of the next frame, as the engine does with calls from device threads.</summary>
		public static void RunOnMainThread(Action action) { lock (mainThreadQueue) mainThreadQueue.Enqueue(action); }

		/// <summary>Calls a method by name on the named object's behaviours (the device's UnitySendMessage).</summary>
		public static void UnitySendMessage(string objectName, string methodName, string message) =>
			RunOnMainThread(() => GameObject.Find(objectName)?.SendMessage(methodName, message, SendMessageOptions.DontRequireReceiver));

		/// <summary>The application goes to the background (true) or comes back (false): every active behaviour hears
		/// OnApplicationPause, as on a device.</summary>
		public static void ApplicationPause(bool pause)
		{
			foreach (var mb in Behaviours().Where(b => b.isActiveAndEnabled && !b.destroyed).ToList()) CallMessage(mb, "OnApplicationPause", pause);
		}

		// ---- lifecycle ----

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		internal static object Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) throw new MissingMethodException(mb.GetType().Name, name);
			var ps = m.GetParameters();
			return m.Invoke(mb, ps.Length == 0 ? null : new[] { arg ?? (ps[0].HasDefaultValue ? ps[0].DefaultValue : null) });
		}

		internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return false;
			Guard(mb, () => Call(mb, name, arg));
			return true;
		}

		static void Guard(MonoBehaviour mb, Action a)
		{
			try { a(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
				errors.Add(e);
				Debug.LogError((mb != null ? mb.GetType().Name + ": " : "") + e);
			}
		}

		static void Message(MonoBehaviour mb, string name)
		{
			if (Method(mb.GetType(), name) != null) Guard(mb, () => Call(mb, name));
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb && c.go.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed) return;
			if (!mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
			if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Message(mb, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			foreach (Transform t in go.transform.SelfAndDescendants().ToList())
			{
				if (t != go.transform && !t.gameObject.activeSelf) continue;
				foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if (nowActive) Wake(mb);
					else if (mb.awoken && mb.enabled)
					{
						Message(mb, "OnDisable");
						mb.StopAllCoroutines();
					}
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || !b.go.activeInHierarchy) return;
			if (!mb.awoken) Wake(mb);
			else Message(mb, b.enabled ? "OnEnable" : "OnDisable");
		}

		// ---- destruction ----

		internal static void Destroy(Object obj, float t)
		{
			if (obj is null) return;
			doomed.Add((obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			// A Transform passed here destroys its whole GameObject, through the branch below;
			// Unity refuses to destroy a Transform component and logs an error instead.
			if (obj is GameObject go)
			{
				foreach (Transform c in go.transform.children.ToList()) DestroyNow(c.gameObject);
				foreach (var comp in go.components.ToList()) DestroyComponent(comp);
				go.transform.parent?.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Transform tr) DestroyNow(tr.gameObject);
			else if (obj is Component comp)
			{
				DestroyComponent(comp);
				comp.go.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb && mb.awoken)
			{
				if (mb.enabled && mb.go.activeInHierarchy) Message(mb, "OnDisable");
				Message(mb, "OnDestroy");
				mb.StopAllCoroutines();
				mb.CancelInvoke();
			}
			c.destroyed = true;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var co = new Coroutine { owner = owner, methodName = name };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			owner.coroutines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more = false;
				Guard(co.owner, () => more = top.MoveNext());
				if (co.done) break;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; break; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waiting = y;
				co.frame = Time.frameCount;
				if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				break;
			}
			if (co.done) co.owner.coroutines.Remove(co);
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (!endOfFrame && co.frame == Time.frameCount) return false;
			switch (co.waiting)
			{
				case WaitForEndOfFrame _: return endOfFrame;
				case WaitForSeconds _: return !endOfFrame && Time.time >= co.resumeAt;
				case Coroutine other: return !endOfFrame && other.done;
				case WWW www: return !endOfFrame && www.isDone;
				case AsyncOperation op: return !endOfFrame && op.isDone;
				default: return !endOfFrame;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var mb in Behaviours())
				foreach (var co in mb.coroutines.ToList())
				{
					if (co.done) { mb.coroutines.Remove(co); continue; }
					if (Ready(co, endOfFrame)) Resume(co);
				}
		}

		// ---- the frame ----

		/// <summary>Runs one frame of dt seconds (scaled by Time.timeScale).</summary>
		public static void Step(float dt)
		{
			if (Application.hasQuit) return;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			Time.frameCount++;
			while (true)
			{
				Action a;
				lock (mainThreadQueue) { if (mainThreadQueue.Count == 0) break; a = mainThreadQueue.Dequeue(); }
				a();
			}
			foreach (var mb in Behaviours().Where(b => !b.started && b.isActiveAndEnabled && b.awoken))
			{
				mb.started = true;
				Message(mb, "Start");
			}
			foreach (var mb in Behaviours().Where(b => b.started && b.isActiveAndEnabled)) if (!mb.destroyed) Message(mb, "Update");
			foreach (var mb in Behaviours())
				foreach (var inv in mb.invocations.Where(i => Time.time >= i.at).ToList())
				{
					if (inv.repeat < 0) mb.invocations.Remove(inv);
					else inv.at += Mathf.Max(inv.repeat, 0.0001f);
					if (!mb.destroyed) Guard(mb, () => Call(mb, inv.method));
				}
			WWW.AwaitPending(50);
			RunCoroutines(false);
			foreach (var mb in Behaviours().Where(b => b.started && b.isActiveAndEnabled)) if (!mb.destroyed) Message(mb, "LateUpdate");
			RunCoroutines(true);
			Input.EndFrame();
			foreach (var d in doomed.Where(d => Time.time >= d.at).ToList())
			{
				doomed.Remove(d);
				DestroyNow(d.obj);
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Application.LoadNow(level, pendingAdditive);
			}
		}

		/// <summary>Runs frames of dt seconds until the condition holds or the (scaled) time runs out.</summary>
		public static bool RunUntil(Func<bool> condition, float seconds, float dt = 1 / 30f)
		{
			for (float t = 0; t < seconds; t += dt)
			{
				if (condition()) return true;
				Step(dt);
			}
			return condition();
		}

		/// <summary>Destroys every object and resets time: a fresh engine for the next run.</summary>
		public static void Reset()
		{
			foreach (var go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
			objects.Clear();
			doomed.Clear();
			lock (mainThreadQueue) mainThreadQueue.Clear();
			errors.Clear();
			Resources.cache.Clear();
			pendingLevel = null;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
		}

		// ---- Instantiate: a deep copy of the hierarchy, its components and their serialized fields ----

		internal static Object Clone(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// Only a Material is copied; any other asset, such as a Mesh or Texture2D, comes back
			// as the same instance, where Unity's Instantiate returns a new copy of it.
			if (source == null) return original is Material m ? new Material(m) : original;
			var map = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			copy.name = source.name + "(Clone)";
			if (copy.activeInHierarchy) ActivationChanged(copy, true);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name) { layer = src.layer, tag = src.tag, activeSelfValue = src.activeSelfValue, isTemplate = false };
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (var c in src.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static bool Serialized(FieldInfo f) =>
			!f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && (f.DeclaringType.Namespace == "UnityEngine" || f.IsPublic || f.IsDefined(typeof(SerializeField)));

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(Serialized))
				{
					object v = CopyValue(f.GetValue(from), map);
					if (v != Skip) f.SetValue(to, v);
				}
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		static readonly object Skip = new object();

		static object Element(object e, Dictionary<object, object> map) { object c = CopyValue(e, map); return c == Skip ? e : c; }

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
				case string _: return v;
				case Array a:
					var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(Element(a.GetValue(i), map), i);
					return arr;
				case IList list when v.GetType().IsGenericType:
					var l = (IList)Activator.CreateInstance(v.GetType());
					foreach (var e in list) l.Add(Element(e, map));
					return l;
			}
			Type t = v.GetType();
			if (t.IsValueType) return v;
			// Like the engine's serializer, only [Serializable] classes of the game are copied; others keep the new instance's value.
			if (!t.IsSerializable || v is Delegate || t.Namespace?.StartsWith("System") == true) return Skip;
			object copy = Activator.CreateInstance(t, true);
			CopyFields(v, copy, map);
			return copy;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Unlike Unity, where time, deltaTime, realtimeSinceStartup and frameCount are read-only,
		/// these are plain fields that Engine.Step and Engine.Reset write.
		/// </summary>
		public static float time, deltaTime, realtimeSinceStartup;
		public static float timeScale = 1;
		public static int frameCount;
	}
}
