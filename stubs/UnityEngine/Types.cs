// Stand-in for the Unity engine's value types, assets, time, input, prefs, console, web requests and the sound device.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	/// <summary>Holds Euler angles in degrees.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class AudioClip : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}

	public class CanvasGroup : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	/// <summary>The sound device stand-in: prints one line for each sound played.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public void Play()
		{
			if (!mute) System.Console.WriteLine("[sound] " + (clip ? clip.name : "none") + (loop ? " (loop)" : ""));
		}
		/// <summary>
		/// Stop does nothing in this stub; in Unity it stops the clip that is playing.
		/// </summary>
		public void Stop() { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>True during the one frame after the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / Engine.FramesPerSecond; } }
		public static float time { get { return Engine.frameCount / (float)Engine.FramesPerSecond; } }
		/// <summary>
		/// Fixed at 1 and read-only here, while Unity lets code set timeScale to slow or pause
		/// time.
		/// </summary>
		public static float timeScale { get { return 1f; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory, unlike Unity, which saves them to disk between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) ? System.Convert.ToSingle(v) : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { System.Console.WriteLine("[open url] " + url); }
		public static void Quit() { System.Console.WriteLine("[quit]"); Engine.quitted = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
		public static void LogError(object message) { System.Console.WriteLine("Error: " + message); }
		public static void LogException(System.Exception exception) { System.Console.WriteLine("Exception: " + exception); }
	}

	public class WWWForm
	{
		internal readonly List<string> fields = new List<string>();
		public void AddField(string fieldName, string value) { fields.Add(fieldName + ": " + value); }
	}

	/// <summary>Web request stand-in: reads file: URLs (the web stand-in is a folder); any other URL fails. A post prints its path under the web folder and its fields.</summary>
	public class WWW
	{
		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			if (form != null)
			{
				int web = url.LastIndexOf("/web/");
				System.Console.WriteLine("[web] POST " + (web < 0 ? url : url.Substring(web + 5)) + " {" + string.Join(", ", form.fields) + "}");
			}
			try
			{
				if (!url.StartsWith("file:")) throw new IOException("Cannot connect to destination host");
				bytes = File.ReadAllBytes(new System.Uri(url).LocalPath);
			}
			catch (System.Exception e) { error = e.Message; }
		}
		public string url { get; }
		/// <summary>
		/// The request finishes inside the constructor, so isDone is always true here; in Unity it
		/// stays false until the download ends.
		/// </summary>
		public bool isDone { get { return true; } }
		public string error { get; }
		public byte[] bytes { get; }
		public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// Gives a new empty texture named after the file, not one decoded from the downloaded
		/// bytes as in Unity.
		/// </summary>
		public Texture2D texture { get { return new Texture2D { name = Path.GetFileName(url) }; } }
	}
}
