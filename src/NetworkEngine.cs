using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;

/// <summary>
/// The one game-server connection. A room join sets GameManager.room and reaches the scene's
/// handler as OnJoinZoom; every other event reaches its OnEventHandler.
/// </summary>
public static class NetworkEngine
{
	static readonly SmartFox sfs = CreateClient();

	/// <summary>
	/// The current scene's handler, set by GameManager.LoadLevel.
	/// </summary>
	public static IRoom roomHandler;

	static SmartFox CreateClient()
	{
		SmartFox client = new SmartFox();
		client.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnEvent);
		client.AddEventListener(SFSEvent.ROOM_JOIN, OnEvent);
		client.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnEvent);
		client.AddEventListener(SFSEvent.PUBLIC_MESSAGE, OnEvent);
		return client;
	}

	public static void ProcessEvents()
	{
		sfs.ProcessEvents();
	}

	static void OnEvent(BaseEvent evt)
	{
		if (evt.Type == SFSEvent.ROOM_JOIN)
		{
			Room room = (Room)evt.Params["room"];
			Singleton<GameManager>.Instance.room = room;
			if (roomHandler != null)
			{
				roomHandler.OnJoinZoom(room);
			}
		}
		else if (roomHandler != null)
		{
			roomHandler.OnEventHandler(evt);
		}
	}

	/// <summary>
	/// A zone-level request: its fields go as the extension's parameters.
	/// </summary>
	public static void SendExtentionRequest(ActionBase request)
	{
		sfs.Send(new ExtensionRequest(request.GetType().Name, SFSDataModelFactory.ToSFSObject(request)));
	}

	/// <summary>
	/// A request to the game room the player is in.
	/// </summary>
	public static void SendGamePlayExtensionRequest(ActionBase request)
	{
		sfs.Send(new ExtensionRequest(request.GetType().Name, SFSDataModelFactory.ToSFSObject(request), Singleton<GameManager>.Instance.room));
	}

	public static void SendMessage(IRequest request)
	{
		sfs.Send(request);
	}
}
