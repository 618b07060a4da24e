using System;
using System.IO;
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
		UnityEngine.Engine.RunFrame();
	}
}
