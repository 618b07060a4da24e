using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The web server's API: each call posts its data with the player's name and hands back the decoded
/// JSON answer.
/// </summary>
public static class ServerWeb
{
	public delegate void HttpCallback(bool isDone, WWW response, IDictionary json);

	/// <summary>
	/// The web server's address, ending in '/'.
	/// </summary>
	public static string host = "";

	public const string STATUS = "status";
	public const string DATA = "data";

	public static string URL_GET_GAME_JAR { get { return host + "api/slot/jar"; } }
	public static string URL_GET_SLOT_TOP { get { return host + "api/slot/top"; } }
	public static string URL_GET_NEW_EVENT { get { return host + "api/event/new"; } }
	public static string URL_GET_RATE_IP_XU { get { return host + "api/exchange/rate"; } }
	public static string URL_EXCHANGE_IP_XU { get { return host + "api/exchange/ip-to-xu"; } }

	/// <summary>
	/// isDone is false when the request fails or the answer is not a JSON object.
	/// </summary>
	public static void HttpSimpleAuthentication(string url, IDictionary headers, HttpCallback callback, IDictionary data = null)
	{
		Singleton<GameManager>.Instance.StartCoroutine(Post(url, callback, data));
	}

	static IEnumerator Post(string url, HttpCallback callback, IDictionary data)
	{
		WWWForm form = new WWWForm();
		if (Singleton<GameManager>.Instance.userInfo != null)
		{
			form.AddField("username", Singleton<GameManager>.Instance.userInfo.username);
		}
		if (data != null)
		{
			foreach (DictionaryEntry entry in data)
			{
				form.AddField(entry.Key.ToString(), Convert.ToString(entry.Value));
			}
		}
		WWW www = new WWW(url, form);
		yield return www;
		IDictionary json = string.IsNullOrEmpty(www.error) ? JSON.JsonDecode(www.text) as IDictionary : null;
		callback(json != null, www, json);
	}

	public static void GetImageFromUrl(string url, IDictionary headers, Action<Texture> callback)
	{
		Singleton<GameManager>.Instance.StartCoroutine(LoadImage(url, callback));
	}

	static IEnumerator LoadImage(string url, Action<Texture> callback)
	{
		WWW www = new WWW(url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			callback(www.texture);
		}
	}
}
