/*
 * Stand-in for the Unity engine's object model: Object (with Unity's null semantics for destroyed
 * objects), GameObject, Component, Transform, Behaviour and MonoBehaviour with coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

	public class Object
	{
		static int iNextId;
		[NonSerialized] internal readonly int iId = ++iNextId;
		[NonSerialized] internal bool bDestroyed;
		string sName = "";
		public virtual string name { get => sName; set => sName = value; }

		static bool IsNull(Object o) => (object)o == null || o.bDestroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object b ? this == b : o == null && IsNull(this);
		public override int GetHashCode() => iId;

		public static void Destroy(Object obj) => Player.Destroy(obj);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Player.Instantiate(original, position, rotation);
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).transform.root.gameObject.bKeep = true;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		[NonSerialized] internal readonly List<Component> lComponents = new List<Component>();
		[NonSerialized] internal bool bActive = true, bAsset, bKeep;
		public readonly Transform transform;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool bRegister)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (bRegister) Player.lObjects.Add(this);
		}

		internal void Attach(Component c) { c.go = this; lComponents.Add(c); }
		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.lChildren.SelectMany(t => t.gameObject.Tree()));

		public bool activeSelf => bActive;
		public bool activeInHierarchy => bActive && !bDestroyed && (transform.tParent == null || transform.tParent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			bool bWas = activeInHierarchy;
			bActive = value;
			if (!bWas && activeInHierarchy && !bAsset && !Player.bBuilding) Player.AwakeTree(this);
		}

		public T GetComponent<T>() where T : Component => lComponents.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() where T : Component =>
			Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.lComponents.OfType<T>()).ToArray();

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		public Component AddComponent(string className) => Add((Component)Activator.CreateInstance(
			AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == className && typeof(Component).IsAssignableFrom(t))));
		Component Add(Component c)
		{
			Attach(c);
			if (c is MonoBehaviour mb && activeInHierarchy && !bAsset && !Player.bBuilding) Player.Awake(mb);
			return c;
		}

		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public GUIText guiText => GetComponent<GUIText>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public static GameObject Find(string name) => Player.Live().FirstOrDefault(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Player.Live().Where(g => g.tag == tag).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => Player.Live().FirstOrDefault(g => g.tag == tag);
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public AudioSource audio => go.audio;
		public Renderer renderer => go.renderer;
		public GUIText guiText => go.guiText;
		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() where T : Component => go.GetComponentsInChildren<T>();
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform tParent;
		[NonSerialized] internal readonly List<Transform> lChildren = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Re-parents keeping the local values (the scenes place children in local space).
		public Transform parent
		{
			get => tParent;
			set { tParent?.lChildren.Remove(this); tParent = value; value?.lChildren.Add(this); }
		}
		public Transform root => tParent == null ? this : tParent.root;
		public Vector3 lossyScale => tParent == null ? localScale : Vector3.Scale(tParent.lossyScale, localScale);
		public Vector3 position
		{
			get => tParent == null ? localPosition : tParent.position + tParent.rotation * Vector3.Scale(tParent.lossyScale, localPosition);
			set
			{
				if (tParent == null) { localPosition = value; return; }
				Vector3 v = Quaternion.Inverse(tParent.rotation) * (value - tParent.position), s = tParent.lossyScale;
				localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get => tParent == null ? localRotation : tParent.rotation * localRotation;
			set => localRotation = tParent == null ? value : Quaternion.Inverse(tParent.rotation) * value;
		}
		public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		public void Translate(Vector3 translation) => position = position + TransformDirection(translation);
		public Transform Find(string name) => lChildren.FirstOrDefault(t => t.name == name);
		public Transform FindChild(string name) => Find(name);
		public IEnumerator GetEnumerator() => lChildren.ToList().GetEnumerator();
	}

	public class Behaviour : Component
	{
		bool bEnabled = true;
		public bool enabled { get => bEnabled; set => bEnabled = value; }
	}

	public sealed class Coroutine { internal Coroutine() { } }

	public sealed class WaitForSeconds
	{
		internal readonly float fSeconds;
		public WaitForSeconds(float seconds) { fSeconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal sealed class Routine { public IEnumerator e; public string sName; public float fUntil; public int iFrame; }
		[NonSerialized] internal bool bAwoken, bStarted;
		[NonSerialized] internal readonly List<Routine> lRoutines = new List<Routine>();

		public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);
		public Coroutine StartCoroutine(string methodName, object value = null) =>
			Begin((IEnumerator)Player.Method(GetType(), methodName).Invoke(this, value == null ? null : new[] { value }), methodName);
		public void StopCoroutine(string methodName) => lRoutines.RemoveAll(r => r.sName == methodName);
		public static void print(object message) => Player.Print("print " + message);

		Coroutine Begin(IEnumerator e, string sName)
		{
			Routine r = new Routine { e = e, sName = sName };
			lRoutines.Add(r);
			Step(r);
			return new Coroutine();
		}

		// Runs a routine to its next yield; false once it has ended.
		internal bool Step(Routine r)
		{
			r.iFrame = Time.frameCount;
			if (!Player.Guard(() => r.e.MoveNext(), this, "coroutine") || !lRoutines.Contains(r))
			{
				lRoutines.Remove(r);
				return false;
			}
			r.fUntil = r.e.Current is WaitForSeconds w ? Time.time + w.fSeconds : 0f;
			return true;
		}
	}
}
