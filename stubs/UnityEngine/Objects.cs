// Stand-in for the Unity engine (UnityEngine): the object model (objects, game objects, components,
// transforms, behaviours with their lifecycle, coroutines and Invoke). Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object
	{
		internal bool destroyed;
		string _name;
		public virtual string name { get => _name; set => _name = value; }
		public HideFlags hideFlags { get; set; }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object x ? this == x : o == null && IsNull(this);
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		/// <summary>
		/// This prints only the short type name. Unity prints the namespace-qualified name, as in
		/// "Player (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static void Destroy(Object obj) => Engine.Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
		public static void DestroyObject(Object obj) => Engine.Destroy(obj, 0);
		public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// This stub flags the root of whatever object it is given. Unity acts only on root
			// objects or components on them, and for a child it just logs a warning.
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		public static Object Instantiate(Object original) => Engine.Clone(original);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Clone(original);
			Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type) => Engine.AllComponents().Where(type.IsInstanceOfType).ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true, isTemplate, dontDestroyOnLoad;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			isTemplate = Engine.buildingTemplate;
			transform = new Transform();
			Attach(transform);
			Engine.Register(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => activeSelfValue && !destroyed && (transform.parent == null ? !isTemplate : transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(string className) => AddComponent(Engine.FindType(className));

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>(false);

		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (var mb in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.CallMessage(mb, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				string root = name.TrimStart('/').Split('/')[0];
				foreach (GameObject go in Engine.SceneObjects().Where(g => g.transform.parent == null && g.name == root && g.activeInHierarchy))
				{
					Transform t = go.transform.Find(name.TrimStart('/').Substring(root.Length).TrimStart('/'));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go?.name; set { if (go != null) go.name = value; } }
		public string tag { get => go.tag; set => go.tag = value; }

		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => transform.GetComponentsInChildren<T>(includeInactive);

		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos, localScl = Vector3.one;
		Quaternion localRot = Quaternion.identity;

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value; }
		public Vector3 localScale { get => localScl; set => localScl = value; }
		public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

		public Transform parent
		{
			get => parentT;
			set
			{
				if (parentT == value) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				bool wasActive = go.activeInHierarchy;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScl = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
				if (wasActive != go.activeInHierarchy) Engine.ActivationChanged(go, !wasActive);
			}
		}
		static float Div(float a, float b) => b == 0 ? a : a / b;

		public Transform root => parentT == null ? this : parentT.root;
		public Vector3 position
		{
			get => parentT == null ? localPos : parentT.TransformPoint(localPos);
			set => localPos = parentT == null ? value : parentT.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentT == null ? localRot : parentT.rotation * localRot;
			set => localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl);
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localRot * Vector3.Scale(localScl, p) + localPos;
			return parentT == null ? local : parentT.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentT != null) p = parentT.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
		}

		public void Translate(Vector3 v) => Translate(v, Space.Self);
		public void Translate(Vector3 v, Space relativeTo) => position += relativeTo == Space.Self ? rotation * v : v;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
		public void Rotate(Vector3 euler, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRot = localRot * Quaternion.Euler(euler);
			else rotation = Quaternion.Euler(euler) * rotation;
		}
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		public bool IsChildOf(Transform t) => this == t || (parentT != null && parentT.IsChildOf(t));

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform c in children.ToList())
				foreach (Transform d in c.SelfAndDescendants()) yield return d;
		}

		public new T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();
		public new T[] GetComponentsInChildren<T>(bool includeInactive) =>
			SelfAndDescendants().Where(t => includeInactive || t.go.activeInHierarchy || t.go.isTemplate)
				.SelectMany(t => t.go.components.Where(c => !c.destroyed).OfType<T>()).ToArray();
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled
		{
			get => enabledValue;
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				Engine.EnabledChanged(this);
			}
		}
		public bool isActiveAndEnabled => enabledValue && go.activeInHierarchy;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal string methodName;
		internal object waiting;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<Engine.Invocation> invocations = new List<Engine.Invocation>();


		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value) =>
			Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName, value), methodName);
		public void StopCoroutine(string methodName) { foreach (var c in coroutines.Where(c => c.methodName == methodName)) c.done = true; }
		public void StopCoroutine(IEnumerator routine) { foreach (var c in coroutines.Where(c => c.stack.Contains(routine))) c.done = true; }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopAllCoroutines() { foreach (var c in coroutines) c.done = true; }

		public void Invoke(string methodName, float time) => invocations.Add(new Engine.Invocation { method = methodName, at = Time.time + time, repeat = -1 });
		public void InvokeRepeating(string methodName, float time, float repeatRate) => invocations.Add(new Engine.Invocation { method = methodName, at = Time.time + time, repeat = repeatRate });
		public void CancelInvoke() => invocations.Clear();
		public void CancelInvoke(string methodName) => invocations.RemoveAll(i => i.method == methodName);
	}
}
