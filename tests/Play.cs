using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's commands as a user types them.</summary>
static class Play
{
	/// <summary>What the commands printed.</summary>
	public static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				Example.Run(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
	public static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	/// <summary>Drags the player's first hand card onto the table and waits for the turn to end.</summary>
	public static string Turn() { return Run("drag " + Tagged("Hand1")[0].name + " 0 0", "wait 2.5"); }

	public static void Near(float expected, float actual) { Assert.Equal(expected, actual, 0.001f); }
}
