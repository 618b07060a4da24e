using UnityEngine;

/// <summary>
/// The touch handler of the card test scene.
/// </summary>
public class MyFirstEasytouch : MonoBehaviour
{
	public static MyFirstEasytouch instance;
	public bool enableDrag;

	void Awake()
	{
		instance = this;
	}
}
