using System;
using System.Globalization;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part, as Unity would do it: boots the persistent objects, loads the first scene, then
/// runs the commands read from standard input, one a line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Boot();
		Singleton<GameManager>.Instance.LoadLevel((ESceneName)Enum.Parse(typeof(ESceneName), args.Length > 0 ? args[0] : "Hall"));
		Engine.RunFrame();
		string line;
		while (!Engine.quitted && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length > 0 && !line.StartsWith("#"))
			{
				Console.WriteLine("> " + line);
				Command(line);
			}
		}
	}

	/// <summary>
	/// click NAME, key KEY, wait SECONDS, type NAME TEXT, server TYPE JSON, show. Each but wait and
	/// show is followed by one frame.
	/// </summary>
	public static void Command(string line)
	{
		string[] parts = line.Split(new[] { ' ' }, 2);
		string rest = parts.Length > 1 ? parts[1] : "";
		string[] pair = rest.Split(new[] { ' ' }, 2);
		switch (parts[0])
		{
			case "click":
				if (!Engine.Click(GameObject.Find(rest)))
				{
					Console.WriteLine("nothing to click: " + rest);
				}
				break;
			case "key":
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				break;
			case "wait":
				Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
				return;
			case "type":
				GameObject field = GameObject.Find(pair[0]);
				if (field == null)
				{
					Console.WriteLine("no field: " + pair[0]);
					return;
				}
				field.GetComponent<InputField>().text = pair.Length > 1 ? pair[1] : "";
				break;
			case "server":
				Server(pair[0], pair.Length > 1 ? SFSObject.NewFromJsonData(pair[1]) : SFSObject.NewInstance());
				break;
			case "show":
				Console.Write(Engine.Dump());
				return;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		Engine.RunFrame();
	}

	/// <summary>
	/// extension {params}, join {"name", "groupId"}, joinerror {"message"}, chat {"sender", "message"}.
	/// </summary>
	static void Server(string type, SFSObject data)
	{
		switch (type)
		{
			case "extension":
				GameServer.Extension(data);
				break;
			case "join":
				GameServer.Join(new SFSRoom(data.GetUtfString("name"), data.GetUtfString("groupId")));
				break;
			case "joinerror":
				GameServer.JoinError(data.GetUtfString("message"));
				break;
			case "chat":
				GameServer.Chat(data.GetUtfString("sender"), data.GetUtfString("message"));
				break;
			default:
				Console.WriteLine("unknown server event: " + type);
				break;
		}
	}
}
