using System.Collections.Generic;
using System.Linq;
using UnityEngine;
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

	/// <summary>One frame with a finger on the object, in the given phase, moved by dy pixels.</summary>
	public static void Finger(string name, TouchPhase phase, float dy = 0)
	{
		Vector3 at = Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
		Engine.Frame(new[] { new Touch { phase = phase, position = at, deltaPosition = new Vector2(0, dy) } });
	}

	public static string Show(this Host host, string name) { return host.Type("show \"" + name + "\"").Last(); }
}
