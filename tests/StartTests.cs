using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void HostStartsTheLoadingSceneAndRunsCommandsUntilQuit()
	{
		StringWriter output = new StringWriter();
		Program.Run(new StringReader("wait 1\nunknown\nquit\nshow\n"), output);
		Assert.Equal("host: unknown command unknown\n", output.ToString().Replace("\r", ""));
		Assert.NotNull(UnityEngine.GameObject.Find("permanentUI"));
	}
}
