using System.Collections.Generic;
using System.Linq;
using Xunit;

// The engine stand-in and the scripts keep static state, as one game process does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>A new run of the example, typed line by line.</summary>
	public static Host Start(params string[] lines)
	{
		Host host = new Host();
		host.Type(lines);
		return host;
	}

	/// <summary>Types the lines and gives what they printed; no script may throw and no line may be refused.</summary>
	public static List<string> Type(this Host host, params string[] lines)
	{
		int from = host.Log.Count;
		foreach (string line in lines) host.Run(line);
		List<string> printed = host.Log.Skip(from).ToList();
		Assert.DoesNotContain(printed, l => l.StartsWith("exception") || l.StartsWith("?"));
		return printed;
	}

	public static string Show(this Host host, string name) { return host.Type("show \"" + name + "\"").Last(); }
}
