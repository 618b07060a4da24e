// Replacement for the SmartFox 2X client (Sfs2X, Sfs2X.Core, Sfs2X.Entities, Sfs2X.Requests): events, rooms, users, requests and a client that talks to the game-server stand-in.
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sfs2X.Core
{
	public delegate void EventListenerDelegate(BaseEvent evt);

	public class BaseEvent
	{
		public BaseEvent(string type, IDictionary args) { Type = type; Params = args ?? new Hashtable(); }
		public string Type { get; }
		public IDictionary Params { get; }
	}

	public class SFSEvent : BaseEvent
	{
		public static readonly string EXTENSION_RESPONSE = "extensionResponse";
		public static readonly string ROOM_JOIN = "roomJoin";
		public static readonly string ROOM_JOIN_ERROR = "roomJoinError";
		public static readonly string PUBLIC_MESSAGE = "publicMessage";
		public SFSEvent(string type, IDictionary args) : base(type, args) { }
	}
}

namespace Sfs2X.Entities
{
	public interface Room
	{
		string Name { get; }
		string GroupId { get; }
	}

	public interface User
	{
		string Name { get; }
	}

	public class SFSRoom : Room
	{
		public SFSRoom(string name, string groupId) { Name = name; GroupId = groupId; }
		public string Name { get; }
		public string GroupId { get; }
	}

	public class SFSUser : User
	{
		public SFSUser(string name) { Name = name; }
		public string Name { get; }
	}
}

namespace Sfs2X.Requests
{
	public interface IRequest { }

	public class ExtensionRequest : IRequest
	{
		public ExtensionRequest(string extCmd, SFSObject parameters, Room room = null)
		{
			ExtCmd = extCmd;
			Params = parameters;
			Room = room;
		}
		public string ExtCmd { get; }
		public SFSObject Params { get; }
		public Room Room { get; }
		public override string ToString() { return ExtCmd + (Room == null ? "" : " in " + Room.Name) + " " + Params.GetDump(); }
	}

	public class LeaveRoomRequest : IRequest
	{
		public LeaveRoomRequest(Room room) { Room = room; }
		public Room Room { get; }
		public override string ToString() { return "LeaveRoomRequest " + (Room == null ? "(no room)" : Room.Name); }
	}
}

namespace Sfs2X
{
	public class SmartFox
	{
		readonly Dictionary<string, EventListenerDelegate> listeners = new Dictionary<string, EventListenerDelegate>();

		public void AddEventListener(string eventType, EventListenerDelegate listener)
		{
			EventListenerDelegate existing;
			listeners.TryGetValue(eventType, out existing);
			listeners[eventType] = existing + listener;
		}

		/// <summary>
		/// Nothing goes over a network: the request is only recorded by GameServer.Receive, while
		/// the SmartFox client needs an open connection and writes each request to its socket.
		/// </summary>
		public void Send(IRequest request) { GameServer.Receive(request); }

		/// <summary>Delivers the queued events to the listeners, on the caller's thread.</summary>
		public void ProcessEvents()
		{
			BaseEvent evt;
			while ((evt = GameServer.Next()) != null)
			{
				EventListenerDelegate listener;
				if (listeners.TryGetValue(evt.Type, out listener)) listener(evt);
			}
		}
	}
}
