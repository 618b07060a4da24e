/*
 * Routes IP-to-Xu exchange notifications between the Gate and the ExchangeIpToXu view. Rate and
 * exchange requests go to the ExchangeIpToXuManager singleton, while rate and money updates are
 * pushed into the view. Nothing happens unless the registered view component is an ExchangeIpToXu.
 */
using System.Collections;
using System.Collections.Generic;
using MVC.entrance.gate;
using MVC.interfaces;
using UnityEngine;
public class ExchangeIpToXuMediator : ViewMediator
{
	public ExchangeIpToXuMediator(ExchangeIpToXu view, uint id = 37) 
		: base(id, view)
	{
	}

	public override IList<uint> listReferNotification()
	{
		return new List<uint>()
		{
			notify.GET_RATE_IP_XU,
			notify.UPDATE_RATE_IP_XU,
			notify.SEND_EXCHANGE_IP_XU,
			notify.UPDATE_MONEY_PLAYER
		};
	}

	public override void handleNotification(INotification notification)
	{
		var view = _viewComponent as ExchangeIpToXu;
		if (view != null)
		{
			switch (notification.notifyId)
			{
				case notify.GET_RATE_IP_XU:
				ManagerSingleton<ExchangeIpToXuManager>.Instance.GetRate();
					break;
				case notify.UPDATE_RATE_IP_XU:
					// The body is unboxed here, so it must hold a boxed float; a boxed double or
					// int throws InvalidCastException.
					view.SetValue((float)notification.body);
					break;
				case notify.SEND_EXCHANGE_IP_XU:
					ManagerSingleton<ExchangeIpToXuManager>.Instance.SendExchangeIpToXu((long)notification.body);
					break;
				case notify.UPDATE_MONEY_PLAYER:
					view.RefreshData();
					break;
			}
		}
	}
}
