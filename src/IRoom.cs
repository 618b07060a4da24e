using System;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

/// <summary>
/// The handler of the current scene's server events, set by GameManager.LoadLevel.
/// </summary>
public interface IRoom : IDisposable
{
	List<IPlayer> playersInRoom { get; }

	void OnEventHandler(BaseEvent evt);

	void OnJoinZoom(Room room);
}

public interface IPlayer
{
}

public delegate void CallBackResponse(SFSObject response);
