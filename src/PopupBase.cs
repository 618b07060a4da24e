using UnityEngine;

/// <summary>
/// A window. UIManager opens windows by their object's name; uiName is the name a window gives itself.
/// </summary>
public class PopupBase : MonoBehaviour
{
	public virtual string uiName
	{
		get
		{
			return string.Empty;
		}
	}
}
