using System;
using System.IO;
using Xunit;

// THE ENGINE STAND-IN IS ONE STATIC WORLD: ONE TEST AT A TIME
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Printed
{
	// WHAT THE GAME AND THE PLUG-INS PRINT WHILE action RUNS
	public static string during(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter text = new StringWriter();
		Console.SetOut(text);
		try
		{
			action();
		}
		finally
		{
			// RESTORED IN finally SO A FAILING action LEAVES NO LATER OUTPUT CAPTURED.
			Console.SetOut(old);
		}
		return text.ToString();
	}
}
