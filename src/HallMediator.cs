using System.Collections.Generic;
using MVC.entrance.gate;
using MVC.interfaces;

/// <summary>
/// Mediator of the hall, registered under id 2, the id HallView removes on destroy.
/// </summary>
public class HallMediator : ViewMediator
{
	public HallMediator(HallView view, uint id = 2) : base(id, view)
	{
	}

	public override IList<uint> listReferNotification()
	{
		return new List<uint>
		{
			notify.UPDATE_LIST_HALL_ROOM,
			notify.UPDATE_LIST_MINI_GAME,
			notify.UPDATE_MONEY_PLAYER,
			6
		};
	}

	public override void handleNotification(INotification notification)
	{
		HallView view = _viewComponent as HallView;
		if (view != null)
		{
			switch (notification.notifyId)
			{
				case notify.UPDATE_LIST_HALL_ROOM:
					foreach (HallRoomModel model in (List<HallRoomModel>)notification.body)
					{
						view.AddGame(model);
					}
					break;
				case notify.UPDATE_LIST_MINI_GAME:
					view.ShowVongQuay();
					break;
				case notify.UPDATE_MONEY_PLAYER:
					view.UpdateMoney();
					break;
				case 6:
					// The Quit button asks the same question as Escape.
					UIManager.Instance.ShowConfirm(eDialogSureType.eQuit, "Bạn có muốn thoát khỏi game?");
					break;
			}
		}
	}
}
