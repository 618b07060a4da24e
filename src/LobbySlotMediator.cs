/*
 * Connects LobbySlotView to the Gate under the ViewPopupSlot.Lobby id. It refreshes the player's
 * money on either player-update notification and passes betting tables to ShowBetting.
 */
using System.Collections;
using System.Collections.Generic;
using MVC.entrance.gate;
using MVC.interfaces;

public class LobbySlotMediator : ViewMediator
{
	public LobbySlotMediator(LobbySlotView view, uint id = (uint)ViewPopupSlot.Lobby) 
		: base(id, view)
	{
	}

	public override IList<uint> listReferNotification()
	{
		return new List<uint>()
		{
			notify.JOIN_ROOM,
            notify.UPDATE_BETTING,
             notify.UPDATE_LOBBY_PLAYERINFO,
            notify.UPDATE_PLAYER,
		};
	}

	public override void handleNotification(INotification notification)
	{
		var view = _viewComponent as LobbySlotView;
		if (view != null)
		{
			switch (notification.notifyId)
			{
				case notify.UPDATE_PLAYER:
                    view.UpdatPlayer();
                    break;
                case notify.UPDATE_LOBBY_PLAYERINFO:
                    view.UpdatPlayer();
                    break;
                case notify.UPDATE_BETTING:
                    // The body is the BettingTableModel that LobbySlotManager or LobbyManager
                    // broadcasts.
                    view.ShowBetting((BettingTableModel)notification.body);
                    break;

			}
		}
	}
}
