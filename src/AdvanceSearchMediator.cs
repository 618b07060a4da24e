/*
 * Connects an AdvanceSearchView to the MVC gate as a mediator, registered under ID 10 unless
 * another is passed.
 */
using MVC.entrance.gate;
using MVC.interfaces;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdvanceSearchMediator : ViewMediator
{
	public AdvanceSearchMediator(AdvanceSearchView view, uint id = 10) : base(id, view)
	{

	}

	/// <summary>
	/// A new list is built on each call, naming the three notification IDs this mediator listens
	/// for.
	/// </summary>
	public override IList<uint> listReferNotification()
	{
		return new List<uint>
		{
			140,
			141,
			142
		};
	}

	/// <summary>
	/// Handle notification
	/// </summary>
	/// <param name="notification"></param>
	public override void handleNotification(INotification notification)
	{
		// The cast gives null if the view component is not an AdvanceSearchView, and then nothing
		// runs.
		AdvanceSearchView view = _viewComponent as AdvanceSearchView;
		if (view != null)
		{
			uint notifyId = notification.notifyId;
		}
	}
}
