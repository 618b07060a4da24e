using System;
using System.IO;
using System.Linq;
using Sfs2X;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, server and boot, as the program starts, and reads what the
/// program printed.
/// </summary>
public abstract class EngineTest
{
	protected readonly StringWriter console = new StringWriter();

	protected EngineTest()
	{
		Console.SetOut(console);
		Scenes.Boot();
	}

	/// <summary>
	/// Runs the host's commands, as the program reads them.
	/// </summary>
	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Command(command);
		}
	}

	protected static void Load(ESceneName scene)
	{
		Singleton<GameManager>.Instance.LoadLevel(scene);
		Engine.RunFrame();
	}

	protected static GameManager Game { get { return Singleton<GameManager>.Instance; } }

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	/// <summary>
	/// The last request the client sent.
	/// </summary>
	protected static string Last()
	{
		return GameServer.Requests.Last().ToString();
	}
}
