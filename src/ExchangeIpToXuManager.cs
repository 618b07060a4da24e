using System;
using System.Collections;
using MVC.entrance.gate;
using UnityEngine;

/// <summary>
/// Asks the web for the IP to xu rate and for exchanges.
/// </summary>
public class ExchangeIpToXuManager : ManagerSingleton<ExchangeIpToXuManager>
{
	public void GetRate()
	{
		ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_RATE_IP_XU, null, delegate (bool isDone, WWW response, IDictionary json)
		{
			if (isDone && json[ServerWeb.STATUS].ToString() == "1")
			{
				Gate.instance.sendNotification(notify.UPDATE_RATE_IP_XU, Convert.ToSingle(((IDictionary)json[ServerWeb.DATA])["rate"]));
			}
		});
	}

	/// <summary>
	/// An accepted exchange stores the new money and xu and tells every screen; a refused one shows
	/// the web's message.
	/// </summary>
	public void SendExchangeIpToXu(long amount)
	{
		Hashtable data = new Hashtable();
		data.Add("amount", amount);
		ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_EXCHANGE_IP_XU, null, delegate (bool isDone, WWW response, IDictionary json)
		{
			if (!isDone)
			{
				return;
			}
			if (json[ServerWeb.STATUS].ToString() == "1")
			{
				IDictionary user = (IDictionary)json[ServerWeb.DATA];
				Singleton<GameManager>.Instance.userInfo.money = Convert.ToInt64(user["money"]);
				Singleton<GameManager>.Instance.userInfo.xu = Convert.ToInt64(user["xu"]);
				Gate.instance.sendNotification(notify.UPDATE_MONEY_PLAYER);
			}
			else
			{
				UIManager.Instance.ShowMessage(json["message"].ToString());
			}
		}, data);
	}
}
