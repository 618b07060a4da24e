using System.Collections.Generic;
using MVC.entrance.gate;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

/// <summary>
/// Handles the server's answers in the hall: the hall rooms and the mini-games, kept on
/// GameManager and handed to HallMediator; and the server's room joins: a game's lobby room loads
/// ESCENE_LOBBY, a mini-game's room keeps the hall.
/// </summary>
public class HallManager : ManagerSingleton<HallManager>, IRoom
{
	public List<IPlayer> playersInRoom
	{
		get
		{
			return null;
		}
	}

	public void Dispose()
	{
	}

	public void OnJoinZoom(Room room)
	{
		if (Singleton<GameManager>.Instance.lstMiniGame.Exists(game => game.gameId.ToString() == room.GroupId))
		{
			return;
		}
		Singleton<GameManager>.Instance.LoadLevel(Singleton<GameManager>.Instance.ESCENE_LOBBY);
	}

	public void OnEventHandler(BaseEvent evt)
	{
		if (evt.Type != SFSEvent.EXTENSION_RESPONSE)
		{
			return;
		}
		SFSObject responseParams = (SFSObject)evt.Params["params"];
		switch (responseParams.GetByte("command"))
		{
			case CommandResponse.LIST_HALL_ROOM:
				Singleton<GameManager>.Instance.hallRooms = ReadList<HallRoomModel>(responseParams.GetSFSArray("rooms"));
				Gate.instance.sendNotification(notify.UPDATE_LIST_HALL_ROOM, Singleton<GameManager>.Instance.hallRooms);
				break;
			case CommandResponse.LIST_MINI_GAME:
				Singleton<GameManager>.Instance.lstMiniGame = ReadList<MiniGameModel>(responseParams.GetSFSArray("games"));
				Gate.instance.sendNotification(notify.UPDATE_LIST_MINI_GAME, Singleton<GameManager>.Instance.lstMiniGame);
				break;
		}
	}

	static List<T> ReadList<T>(SFSArray array) where T : new()
	{
		List<T> list = new List<T>();
		for (int i = 0; i < array.Size(); i++)
		{
			list.Add(SFSDataModelFactory.CreateDataModel<T>(array.GetSFSObject(i)));
		}
		return list;
	}
}
