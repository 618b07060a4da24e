/*
 * Connects InviteView to the Gate under id 11. An UPDATE_LIST_INVITE_BO request makes
 * InviteManager broadcast its stored players, and the UPDATE_LIST_INVITE body, a PlayerModel
 * array, is handed to the view to build rows.
 */
using System.Collections;
using System.Collections.Generic;
using MVC.entrance.gate;
using MVC.interfaces;

public class InviteMediator : ViewMediator
{
	public InviteMediator(InviteView view, uint id = 11) 
		: base(id, view)
	{
	}

	public override IList<uint> listReferNotification()
	{
		return new List<uint>()
		{
			notify.UPDATE_LIST_INVITE,
			notify.UPDATE_LIST_INVITE_BO
		};
	}

	public override void handleNotification(INotification notification)
	{
		var view = _viewComponent as InviteView;
		if (view != null)
		{
			switch (notification.notifyId)
			{
				case notify.UPDATE_LIST_INVITE_BO:
					ManagerSingleton<InviteManager>.Instance.GetDataInvite();
					break;
				case notify.UPDATE_LIST_INVITE:
					view.ShowData((PlayerModel[])notification.body);
					break;
			}
		}
	}
}
