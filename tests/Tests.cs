/*
 * Runs the example script as a child dotnet process per argument set and compares only the end of
 * its output, so earlier seconds go unchecked.
 */
#:package xunit.v3@3.2.2
using System.Diagnostics;
using Xunit;

public class ExampleTests
{
	[Theory]
	[InlineData("Dan,Carl,Bob Alice Bob Carl", "2s: nobody, dead: True\nYou are now controlling: Carl\n3s: Carl, dead: False\n")]
	[InlineData("\"\" Alice", "You are now controlling: Alice\n3s: Alice, dead: False\n")]
	[InlineData("- Alice", "3s: Alice, dead: True\n")]
	[InlineData("\"\"", "3s: nobody, dead: True\n")]
	public void ControlPassesToAnAllyAfterDeath(string arguments, string ending)
	{
		// The argument "" passes an empty first argument, which runs the script with no campaign.
		var run = Process.Start(new ProcessStartInfo("dotnet", $"run {AppContext.GetData("EntryPointFileDirectoryPath")}/../example/Run.cs -- {arguments}") { RedirectStandardOutput = true })!;
		Assert.EndsWith(ending, run.StandardOutput.ReadToEnd());
	}
}
