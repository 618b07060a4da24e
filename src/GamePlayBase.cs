using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities.Data;

/// <summary>
/// Base of a game's server handler: extension responses are queued and handled one at a time, by
/// the handler registered for their "command" byte. A handler clears currentCommand when it is done.
/// </summary>
public abstract class GamePlayBase<T> where T : GamePlayBase<T>, new()
{
	public static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new T();
				_instance.RegisterCommandHandler();
			}
			return _instance;
		}
	}

	protected readonly Dictionary<byte, CallBackResponse> registerCommandProcess = new Dictionary<byte, CallBackResponse>();
	protected readonly List<IPlayer> playersInRoom = new List<IPlayer>();
	readonly Queue<SFSObject> commands = new Queue<SFSObject>();
	protected SFSObject currentCommand;
	public string currency;

	public abstract void RegisterCommandHandler();

	public virtual void OnRefreshGame(SFSObject model)
	{
		currentCommand = null;
	}

	public void OnEventHandler(BaseEvent evt)
	{
		if (evt.Type == SFSEvent.EXTENSION_RESPONSE)
		{
			commands.Enqueue((SFSObject)evt.Params["params"]);
			StartProcessCommand();
		}
	}

	/// <summary>
	/// While no command is current, takes the next one and hands it to its handler; an unknown
	/// command is dropped.
	/// </summary>
	public void StartProcessCommand()
	{
		while (currentCommand == null && commands.Count > 0)
		{
			currentCommand = commands.Dequeue();
			byte command = currentCommand.GetByte("command");
			CallBackResponse handler;
			if (command == (byte)ServerCommand.REFRESH_GAME)
			{
				OnRefreshGame(currentCommand);
			}
			else if (registerCommandProcess.TryGetValue(command, out handler))
			{
				handler(currentCommand);
			}
			else
			{
				currentCommand = null;
			}
		}
	}

	public void ClearPlayersInGame()
	{
		playersInRoom.Clear();
	}
}
