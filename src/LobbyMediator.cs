/*
 * Relays lobby notifications between the Gate and LobbyView under the ViewPopup.Lobby id.
 * Request-type notifications, such as join, quick game, create, exit and the config and
 * betting-list requests, are forwarded to LobbyManager, which talks to the server. Update-type
 * notifications carry server results back into the view. Bodies arrive as object and are cast per
 * notification id, so senders must match the shapes expected here.
 */
using System.Collections;
using System.Collections.Generic;
using MVC.entrance.gate;
using MVC.interfaces;

public class LobbyMediator : ViewMediator
{
	public LobbyMediator(LobbyView view, uint id = (uint)ViewPopup.Lobby) 
		: base(id, view)
	{
	}

	public override IList<uint> listReferNotification()
	{
		return new List<uint>()
		{
			notify.JOIN_ROOM,
			notify.ADD_LOBBY_ROOM,
			notify.REMOVE_LOBBY_ROOM,
			notify.QUICK_GAME,
            notify.ADVANCE_SEARCH_ROOM,
			notify.CREATE_ROOM,
			notify.UPDATE_LOBBY_ROOM,
            notify.DISCONNECTION,
            notify.EXIT_LOBBY,
            notify.UPDATE_SHOW_CHAT,
            notify.GET_CONFIG,
            notify.GET_LIST_BETTING,
            notify.UPDATE_BETTING,
            notify.UPDATE_LOBBY_PLAYERINFO,
            notify.UPDATE_PLAYER,
            266u,
            327u,
            notify.RESPONSE_REFUSE_JOIN_ROOM
		};
	}

	public override void handleNotification(INotification notification)
	{
		var view = _viewComponent as LobbyView;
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
                    view.ShowListTable((BettingTableModel)notification.body);
                    break;
                case notify.GET_LIST_BETTING:
                    ManagerSingleton<LobbyManager>.Instance.GetListTab();
                    break;
                case notify.GET_CONFIG:
                    ManagerSingleton<LobbyManager>.Instance.GetConFigCreateTable();
                    break;
                case notify.DISCONNECTION:
                    // DISCONNECTION produces no action in this mediator.
                    break;
				case notify.JOIN_ROOM:
                    // Expects object[] { int roomId, string pass }, which is the shape AccepInvite
                    // sends.
                    object[] obj = (object[])notification.body;
                    ManagerSingleton<LobbyManager>.Instance.OnJoinRoom((int)obj[0],(string)obj[1]);
					break;
				case notify.QUICK_GAME:
					ManagerSingleton<LobbyManager>.Instance.OnQuickGame();
					break;
				case notify.ADD_LOBBY_ROOM:
                    view.InitRoom((LobbyRoom)notification.body);
					break;
				case notify.REMOVE_LOBBY_ROOM:
					view.RemoveRoom((int)notification.body);		
					break;
                case notify.EXIT_LOBBY:
                    ManagerSingleton<LobbyManager>.Instance.OnExitLobby();
                    break;
				case notify.ADVANCE_SEARCH_ROOM:
                    view.OnAdvanceSearch((AdvanceSearchModel)notification.body);
					break;
				case notify.CREATE_ROOM:
					object[] obj1 = (object[])notification.body;
					// The six slots are unboxed in the order id, name, pass, bet, maxPlayers and
					// the final byte. Unboxing needs exact types, so a boxed int in slot 3 throws
					// InvalidCastException instead of widening to long.
					ManagerSingleton<LobbyManager>.Instance.CreateRoom((int)obj1[0],(string)obj1[1],(string)obj1[2],(long)obj1[3],(int)obj1[4],(byte)obj1[5]);
                    break;
                case notify.UPDATE_LOBBY_ROOM:
                    view.UpdateRoom((LobbyRoom)notification.body);
                    break;
                case notify.UPDATE_SHOW_CHAT:
                    object[] objChat = (object[])notification.body;
                    // The body is the string[] that LobbyManager sends on PUBLIC_MESSAGE: index 0
                    // is the sender name and index 1 is the text.
                    view.receiveChat((string)objChat[0], (string)objChat[1]);
                    break;
                case 266:
                    Utility.ShowErrorLog(notification.body.ToString() + "fsfsdfs");
                    break;
                case 327:
                    object[] objLoading = (object[])notification.body;
                    // Expects object[] { string, TableItem }.
                    view.ShowLoading((string)objLoading[0], (TableItem)objLoading[1]);
                    break;
                case notify.RESPONSE_REFUSE_JOIN_ROOM:
                    // LobbyManager sends this after an AddDiamond message or a BUT_INGAME result
                    // of 0.
                    view.CloseLoading();
                    break;
				default:
					break;
			}
		}
	}
}
