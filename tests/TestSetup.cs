using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Log
{
	// What the action writes to the console (the engine stand-in's Debug.Log* among it).
	public static string Of(System.Action action)
	{
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.IO.TextWriter output = System.Console.Out;
		System.Console.SetOut(log);
		try { action(); }
		finally { System.Console.SetOut(output); }
		return log.ToString();
	}
}
