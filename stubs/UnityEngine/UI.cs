// Stand-in for Unity's UI, events and scene manager (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.SceneManagement).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase { }

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		public bool IsDestroyed() { return destroyed; }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : UIBehaviour
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
	}

	public class Image : UIBehaviour
	{
		public Sprite sprite { get; set; }
		public bool raycastTarget { get; set; } = true;
		/// <summary>
		/// Empty here; in Unity it resizes the image's rect to the pixel size of its sprite.
		/// </summary>
		public void SetNativeSize() { }
	}

	public class RawImage : UIBehaviour
	{
		public Texture texture { get; set; }
	}

	public class Mask : UIBehaviour { }

	public class InputField : UIBehaviour
	{
		public string text { get; set; } = "";
	}

	public class Button : UIBehaviour
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();
		public bool interactable { get; set; } = true;
	}

	public class Toggle : UIBehaviour
	{
		public class ToggleEvent : UnityEvent<bool> { }
		bool on;
		public ToggleEvent onValueChanged { get; private set; } = new ToggleEvent();
		public bool interactable { get; set; } = true;
		/// <summary>A new value invokes onValueChanged.</summary>
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
	}
}
