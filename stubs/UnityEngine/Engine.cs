// Stand-in for the Unity engine's player loop, plus the calls a host makes on it: frames, messages, coroutines, scenes, clicks, keys and a text dump of the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal bool done;
		internal int frame;
	}

	/// <summary>The host's side of the engine: what Unity does between the scripts.</summary>
	public static class Engine
	{
		public const int FramesPerSecond = 30;
		internal static readonly List<Transform> roots = new List<Transform>();
		static readonly List<Component> notAwoken = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		internal static int frameCount;
		static int building;

		public static string sceneName { get; private set; }
		/// <summary>Set by Application.Quit: the host stops, as the player closes.</summary>
		public static bool quitted { get; internal set; }

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Runs the builder, then Awakes what it made, in creation order, as a scene load does.</summary>
		public static void Build(Action builder)
		{
			building++;
			try { builder(); }
			finally { building--; }
			AwakeReady();
		}

		/// <summary>
		/// The load runs at once, inside this call: the old roots are destroyed and the new scene
		/// is built and awoken before it returns, whereas Unity's SceneManager.LoadScene completes
		/// in the next frame.
		/// </summary>
		public static void LoadScene(string name)
		{
			sceneName = name;
			foreach (Transform root in roots.ToArray()) if (!root.gameObject.keep) Destroy(root.gameObject);
			Action builder;
			if (scenes.TryGetValue(name, out builder)) Build(builder);
			else Console.WriteLine("Scene '" + name + "' has no builder: it loads empty.");
		}

		/// <summary>
		/// Only Start, Update and coroutines run in a frame; Unity also calls FixedUpdate and
		/// LateUpdate, which no script receives here.
		/// </summary>
		public static void RunFrame()
		{
			frameCount++;
			keysDown.Clear();
			keysDown.UnionWith(keysPressed);
			keysPressed.Clear();
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (Transform t in AllTransforms())
				foreach (Component c in t.gameObject.components)
					if (c is MonoBehaviour b && b.awoken) live.Add(b);
			foreach (MonoBehaviour b in live)
				if (Running(b) && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in live)
				if (Running(b) && b.started) Call(b, "Update");
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && Ready(co)) Step(co);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * FramesPerSecond); i > 0; i--) RunFrame();
		}

		public static void PressKey(KeyCode key) { keysPressed.Add(key); }

		/// <summary>A pointer click: an active, enabled, interactable Button invokes onClick; a Toggle flips.</summary>
		public static bool Click(GameObject target)
		{
			if (!target || !target.activeInHierarchy) return false;
			Button button = target.GetComponent<Button>();
			Toggle toggle = target.GetComponent<Toggle>();
			try
			{
				if (button && button.enabled && button.interactable) button.onClick.Invoke();
				else if (toggle && toggle.enabled && toggle.interactable) toggle.isOn = !toggle.isOn;
				else return false;
			}
			catch (Exception e) { Debug.LogException(e); }
			return true;
		}

		/// <summary>Destroys every object, kept ones too, and starts the clock, the keys, the prefs and the quit again.</summary>
		public static void Reset()
		{
			while (roots.Count > 0) foreach (Transform root in roots.ToArray()) Destroy(root.gameObject);
			notAwoken.Clear();
			coroutines.Clear();
			keysPressed.Clear();
			keysDown.Clear();
			frameCount = 0;
			sceneName = null;
			quitted = false;
			PlayerPrefs.DeleteAll();
		}

		/// <summary>The renderer stand-in: the active hierarchy, one line per object.</summary>
		public static string Dump()
		{
			StringBuilder sb = new StringBuilder();
			foreach (Transform root in roots.ToArray()) Dump(root, 0, sb);
			return sb.ToString();
		}

		static void Dump(Transform t, int depth, StringBuilder sb)
		{
			if (!t.gameObject.activeSelf) return;
			sb.Append(' ', depth * 2).Append(t.name);
			foreach (Component c in t.gameObject.components)
			{
				if (c is Text text) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
				else if (c is InputField input) sb.Append(" [input \"").Append(input.text).Append("\"]");
				else if (c is Image image && image.sprite) sb.Append(" [").Append(image.sprite.name).Append(image.enabled ? "]" : " off]");
				else if (c is SpriteRenderer renderer && renderer.sprite) sb.Append(" [").Append(renderer.sprite.name).Append(']');
				else if (c is Button button) sb.Append(button.interactable && button.enabled ? " [button]" : " [button off]");
				else if (c is Toggle toggle) sb.Append(toggle.isOn ? " [x]" : " [ ]");
			}
			sb.Append('\n');
			foreach (Transform child in t.children.ToArray()) Dump(child, depth + 1, sb);
		}

		internal static IEnumerable<Transform> AllTransforms()
		{
			foreach (Transform root in roots.ToArray())
				foreach (Transform t in Tree(root)) yield return t;
		}

		internal static IEnumerable<Transform> Tree(Transform top)
		{
			yield return top;
			foreach (Transform child in top.children.ToArray())
				foreach (Transform t in Tree(child)) yield return t;
		}

		internal static GameObject Find(string name)
		{
			foreach (Transform t in AllTransforms())
			{
				if (!t.gameObject.activeInHierarchy) continue;
				if (!name.Contains("/") ? t.name == name : name.StartsWith("/") ? PathOf(t) == name : PathOf(t).EndsWith("/" + name)) return t.gameObject;
			}
			return null;
		}

		static string PathOf(Transform t) { return (t.parent == null ? "" : PathOf(t.parent)) + "/" + t.name; }

		static bool Running(Behaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Added(Component c)
		{
			notAwoken.Add(c);
			AwakeReady();
		}

		/// <summary>Called when an object is activated, deactivated or moved in the hierarchy.</summary>
		internal static void ActiveChanged()
		{
			coroutines.RemoveAll(co => !co.owner || !co.owner.gameObject.activeInHierarchy);
			AwakeReady();
		}

		static void AwakeReady()
		{
			if (building > 0) return;
			while (true)
			{
				int i = notAwoken.FindIndex(c => !c || c.gameObject.activeInHierarchy);
				if (i < 0) return;
				Component c = notAwoken[i];
				notAwoken.RemoveAt(i);
				if (!c) continue;
				c.awoken = true;
				if (c is MonoBehaviour) Call(c, "Awake");
			}
		}

		/// <summary>
		/// Destruction takes effect at once, with OnDestroy called inside this call and the object
		/// counting as null right after it, while Unity's Destroy waits until the end of the
		/// current frame.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (!obj) return;
			if (obj is Component c && !(c is Transform))
			{
				if (c.awoken) Call(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			List<Transform> tree = new List<Transform>(Tree(go.transform));
			foreach (Transform t in tree)
				foreach (Component part in t.gameObject.components.ToArray())
					if (part.awoken && !(part is Transform)) Call(part, "OnDestroy");
			foreach (Transform t in tree)
			{
				t.gameObject.destroyed = true;
				foreach (Component part in t.gameObject.components) part.destroyed = true;
			}
			go.transform.Siblings.Remove(go.transform);
			coroutines.RemoveAll(co => !co.owner);
		}

		/// <summary>
		/// Instantiate: copies the hierarchy with each component field by field. Fields that point into
		/// the copied hierarchy (single, array or List) point to the copies; UnityEvents start empty.
		/// </summary>
		internal static T Copy<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			building++;
			try
			{
				GameObject copy = CopyTree(source.transform, null, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			finally { building--; }
			AwakeReady();
			return (T)map[original];
		}

		static GameObject CopyTree(Transform from, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(from.name) { isActive = from.gameObject.activeSelf };
			map[from.gameObject] = go;
			map[from] = go.transform;
			go.transform.localPosition = from.localPosition;
			go.transform.localScale = from.localScale;
			go.transform.localEulerAngles = from.localEulerAngles;
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Component c in from.gameObject.components)
				if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in from.children) CopyTree(child, go.transform, map);
			return go;
		}

		/// <summary>
		/// Every instance field of any access is copied, down to Component, while Unity's
		/// Instantiate carries over only serialized fields and leaves private non-serialized ones
		/// at their initial values.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			if (!ReferenceEquals(obj, null)) return map.TryGetValue(obj, out Object mapped) ? mapped : value;
			if (value is Events.UnityEventBase) return Activator.CreateInstance(value.GetType());
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			return value;
		}

		/// <summary>SendMessage: calls the method on each component; one that returns IEnumerator starts as its coroutine.</summary>
		internal static void SendMessage(GameObject target, string methodName, object value)
		{
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour) Call(c, methodName, value);
		}

		static void Call(Component c, string methodName, object value = null)
		{
			MethodInfo m = FindMethod(c.GetType(), methodName, 1);
			object[] args = { value };
			if (m == null || value == null && m.GetParameters()[0].ParameterType.IsValueType)
			{
				m = FindMethod(c.GetType(), methodName, 0);
				args = new object[0];
			}
			if (m == null) return;
			try
			{
				if (m.Invoke(c, args) is IEnumerator routine) StartCoroutine((MonoBehaviour)c, routine);
			}
			catch (Exception e) { Debug.LogException(e is TargetInvocationException ? e.InnerException : e); }
		}

		/// <summary>The most derived declaration with that name and number of parameters, of any access.</summary>
		static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutine(Coroutine co)
		{
			if (co == null) return;
			co.done = true;
			coroutines.Remove(co);
		}

		static bool Ready(Coroutine co)
		{
			if (frameCount <= co.frame) return false;
			if (co.wait is WaitForSeconds) return Time.time >= co.until - 0.0001f;
			if (co.wait is WWW www) return www.isDone;
			if (co.wait is Coroutine other) return other.done;
			return true;
		}

		/// <summary>Runs the coroutine to its next yield; a yielded IEnumerator runs inside it until it ends.</summary>
		static void Step(Coroutine co)
		{
			while (true)
			{
				if (co.stack.Count == 0 || !co.owner) { StopCoroutine(co); return; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); StopCoroutine(co); return; }
				if (!more) { co.stack.Pop(); continue; }
				if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = top.Current;
				co.frame = frameCount;
				if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
				return;
			}
		}
	}
}
