/*
 * Keeps a spinner overlay across scenes: Show turns it on, sets its text and starts a 10-second
 * timeout that runs the callback, or shows a no-response message, and then closes the waiting UI.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class Loading : Singleton<Loading>
{

	public GameObject loading;
    public Text txt;
	Coroutine timer;

	#region UNITY

	void Awake()
	{
		Utility.ChangeFrontInObject(gameObject);
		DontDestroyOnLoad(this);
	}

	void Start()
	{
		// The spinner turns without end, 360 degrees per loop.
		iTween.RotateBy(loading, iTween.Hash("z", 360, "speed", 20f, "looptype", "loop"));
	}

	#endregion

	public void Show(string text = "", Action callback = null)
	{
		if (Singleton<Loading>.Instance.gameObject.activeSelf == false)
		{
			Singleton<Loading>.Instance.gameObject.SetActive(true);
		}
		// Each Show starts a new 10 s timer in place of the earlier one.
		if (timer != null)
		{
			StopCoroutine(timer);
		}
		timer = StartCoroutine(ShowLoading(text, callback));
	}

	IEnumerator ShowLoading(string text = "", Action callback = null)
	{
		// The timeout action runs only if this coroutine is not stopped within 10 seconds.
		Singleton<Loading>.Instance.txt.text = text;
		yield return new WaitForSeconds(10);
		Utility.ShowDebugLog("Time out loading...");
		if (callback != null)
		{
			callback();
		}
		else
		{
			UIManager.Instance.ShowMessage("Không có phản hồi từ máy chủ. Vui lòng kiểm tra lại đường truyền");
		}
		UIManager.Instance.closeWaitting();
	}

	public void CloseLoadingChonBan()
	{
		StartCoroutine(Close());
	}

	/// <summary>
	/// A separate 10-second timer that Show does not cancel; it sends gate notification 328, hides
	/// the parent object and shows the no-response message.
	/// </summary>
	IEnumerator Close()
	{
		yield return new WaitForSeconds(10);
		MVC.entrance.gate.Gate.instance.sendNotification(328);
		gameObject.transform.parent.gameObject.SetActive(false);
		UIManager.Instance.ShowMessage("Không có phản hồi từ máy chủ. Vui lòng kiểm tra lại đường truyền");
	}
}
