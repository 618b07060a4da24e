// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, MonoBehaviour): plain objects that let the scripts run headless.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A destroyed object counts as null, as in Unity.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object { return Engine.Copy(original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Engine.Copy(original);
			Transform t = copy is GameObject go ? go.transform : (copy as Component).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			// A child object is passed over without the warning Unity logs for it.
			GameObject go = target as GameObject ?? (target as Component).gameObject;
			// As in Unity, only a root object is kept across scene loads.
			if (go.transform.parent == null) go.keep = true;
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType<T>(false); }
		public static T FindObjectOfType<T>(bool includeInactive) where T : Object
		{
			foreach (Transform t in Engine.AllTransforms())
			{
				if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
				T found = t.gameObject as T ?? t.gameObject.GetComponent<T>();
				if (found) return found;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		public bool isActiveAndEnabled { get { return enabled && owner.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutine(routine); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isActive = true, keep;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { owner = this, awoken = true };
			components.Add(transform);
			Engine.roots.Add(transform);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return isActive; } }
		public bool activeInHierarchy { get { return isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeSelf; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (isActive == value) return;
			isActive = value;
			// Neither OnEnable nor OnDisable is sent on the change, though Unity sends them to the
			// enabled behaviours whose activeInHierarchy flips; only pending Awakes and the
			// dropping of coroutines on inactive objects follow.
			Engine.ActiveChanged();
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T found) return found;
			return default(T);
		}
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			foreach (Transform t in Engine.Tree(transform))
			{
				if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
				foreach (Component c in t.gameObject.components) if (c is T item) found.Add(item);
			}
			return found.ToArray();
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			// As Unity's serializer does, public list and array fields start empty rather than null.
			foreach (System.Reflection.FieldInfo f in type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
				if (f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
			components.Add(c);
			Engine.Added(c);
			return c;
		}
		public void SendMessage(string methodName, object value = null) { Engine.SendMessage(this, methodName, value); }
		public static GameObject Find(string name) { return Engine.Find(name); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get; set; }

		/// <summary>The hierarchy only translates: a world value is the parent's plus the local one.</summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 eulerAngles
		{
			// Euler angles are added axis by axis, which matches Unity only when parent and child
			// turn about one axis; Unity combines the two rotations as quaternions.
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}
		public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles); } set { localEulerAngles = value.eulerAngles; } }
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public void SetParent(Transform newParent) { SetParent(newParent, true); }
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			Siblings.Remove(this);
			parentTransform = newParent;
			Siblings.Add(this);
			// Only the world position is restored; Unity's SetParent with worldPositionStays also
			// keeps the world rotation and scale.
			if (worldPositionStays) position = world;
			Engine.ActiveChanged();
		}
		internal List<Transform> Siblings { get { return parentTransform == null ? Engine.roots : parentTransform.children; } }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void SetSiblingIndex(int index)
		{
			List<Transform> list = Siblings;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}

		/// <summary>Finds a child by name, or by a path of names separated by '/', inactive ones included.</summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.children.Find(c => c.name == part);
				if (current == null) return null;
			}
			return current;
		}
		public Transform FindChild(string path) { return Find(path); }
	}
}
