using UnityEngine;

/// <summary>
/// The live component of type T, found even while its object is hidden; when there is none, a new
/// GameObject with T is made.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>(true);
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
