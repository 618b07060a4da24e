// Stand-in for the game server: it records and prints every request it is sent, and queues the events the host or a test hands it for the client's next ProcessEvents. It computes no game.
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sfs2X
{
	public static class GameServer
	{
		static readonly Queue<BaseEvent> events = new Queue<BaseEvent>();

		public static readonly List<IRequest> Requests = new List<IRequest>();

		internal static void Receive(IRequest request)
		{
			Requests.Add(request);
			Console.WriteLine("[server] got " + request);
		}

		internal static BaseEvent Next() { return events.Count > 0 ? events.Dequeue() : null; }

		public static void Extension(SFSObject parameters)
		{
			events.Enqueue(new SFSEvent(SFSEvent.EXTENSION_RESPONSE, new Hashtable { { "cmd", "" }, { "params", parameters } }));
		}

		public static void Join(Room room) { events.Enqueue(new SFSEvent(SFSEvent.ROOM_JOIN, new Hashtable { { "room", room } })); }

		public static void JoinError(string message) { events.Enqueue(new SFSEvent(SFSEvent.ROOM_JOIN_ERROR, new Hashtable { { "errorMessage", message } })); }

		public static void Chat(string sender, string message)
		{
			events.Enqueue(new SFSEvent(SFSEvent.PUBLIC_MESSAGE, new Hashtable { { "sender", new SFSUser(sender) }, { "message", message } }));
		}

		public static void Reset()
		{
			events.Clear();
			Requests.Clear();
		}
	}
}
