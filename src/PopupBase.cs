using UnityEngine;

/// <summary>
/// A window that UIManager opens by its uiName.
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
