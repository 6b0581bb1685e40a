using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scenes share Host's one engine, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests do as a player would: let time pass, click at a point on screen.
/// </summary>
static class Play
{
	public static void For(float seconds, float frame = 0.25f)
	{
		for (int i = (int)MathF.Round(seconds / frame); i > 0; i--)
			Host.Frame(frame);
	}

	// A click at a point in GUI space (y from the top) on the 1024x768 screen, in one frame.
	public static void Click(float x, float y)
	{
		Host.Pointer(x, 768 - y);
		Host.Mouse(0, true);
		Host.Frame(0.25f);
		Host.Mouse(0, false);
	}

	// What the scene logged while it ran.
	public static string Logged(Action run)
	{
		TextWriter output = Console.Out, errors = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Console.SetError(log);
		try { run(); }
		finally { Console.SetOut(output); Console.SetError(errors); }
		return log.ToString();
	}

	public static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(expected == actual, $"expected {expected}, got {actual}");
	}
}
