using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, server and boot, as the program starts.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		Scenes.Boot();
	}
}
