using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kept across scenes: the message box, the confirm box and the windows, opened by name from the
/// registered prefabs.
/// </summary>
public class UIManager : Singleton<UIManager>
{
	public GameObject messageBox;
	public Text txtMessage;
	public GameObject confirmBox;
	public Text txtConfirm;
	public List<GameObject> windowPrefabs;

	eDialogSureType confirmType;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void ShowMessage(string message)
	{
		txtMessage.text = message;
		messageBox.SetActive(true);
	}

	public void ShowWarning(string message)
	{
		ShowMessage(message);
	}

	public void CloseMessage()
	{
		messageBox.SetActive(false);
	}

	public void ShowConfirm(eDialogSureType type, string message)
	{
		confirmType = type;
		txtConfirm.text = message;
		confirmBox.SetActive(true);
	}

	public void ShowConfirmBigSlot(eDialogSureType type, string message)
	{
		ShowConfirm(type, message);
	}

	/// <summary>
	/// OK closes the box and raises EventDialogConfirm with its type.
	/// </summary>
	public void OnConfirmOk()
	{
		confirmBox.SetActive(false);
		ManagerSingleton<EventDispatcher>.Instance.DialogConfirm(confirmType);
	}

	public void OnConfirmCancel()
	{
		confirmBox.SetActive(false);
	}

	/// <summary>
	/// Shows the open window of that name, or a copy of the prefab of that name, at once.
	/// </summary>
	public void openWindow(string name)
	{
		Transform open = transform.Find(name);
		if (open != null)
		{
			open.gameObject.SetActive(true);
			return;
		}
		GameObject prefab = windowPrefabs.Find(w => w.name == name);
		if (prefab == null)
		{
			Debug.LogError("No window named " + name);
			return;
		}
		GameObject window = Instantiate(prefab);
		window.name = name;
		window.transform.SetParent(transform);
	}

	public void closeWindow(string name, bool destroy)
	{
		Transform window = transform.Find(name);
		if (window == null)
		{
			return;
		}
		if (destroy)
		{
			Destroy(window.gameObject);
		}
		else
		{
			window.gameObject.SetActive(false);
		}
	}

	public void closeWaitting()
	{
		Singleton<Loading>.Instance.gameObject.SetActive(false);
	}
}
