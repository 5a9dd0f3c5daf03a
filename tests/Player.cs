using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs the player on typed commands, starting at a scene, and returns what it prints.
static class Player
{
	/// <summary>
	/// Console input and output and the engine's static state are shared, so tests must run one at
	/// a time, which is why parallel runs are disabled.
	/// </summary>
	internal static string Play(int scene, params string[] commands)
	{
		var output = new StringWriter();
		Console.SetIn(new StringReader(string.Join("\n", commands)));
		Console.SetOut(output);
		Program.Main(new[] { scene.ToString() });
		return output.ToString();
	}

	/// <summary>
	/// This matches whole lines only, and "\r?" allows Windows line endings.
	/// </summary>
	internal static int Count(string output, string line) => Regex.Matches(output, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;

	// Drags over the first n pieces of the cake's mask, row by row, the mouse held.
	internal static string[] Scratch(int n) => Enumerable.Range(0, n)
		.Select(i => FormattableString.Invariant($"{(i == 0 ? "down" : "move")} {-1.625f + 0.25f * (i % 14)} {-0.375f - 0.25f * (i / 14)}"))
		.Append("up").ToArray();
}
