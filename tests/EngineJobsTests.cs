using UnityEngine;
using Xunit;

/// <summary>
/// The scripts that need only the engine, each in a scene as the player runs it.
/// </summary>
public class EngineJobsTests
{
	public EngineJobsTests()
	{
		Host.Clear();
	}

	[Fact]
	public void RotateThisTurnsOnItsOwnAxesOrTheWorlds()
	{
		Dra_rotateThis own = new GameObject("own").AddComponent<Dra_rotateThis>();
		Dra_rotateThis world = new GameObject("world").AddComponent<Dra_rotateThis>();
		world.local = false;
		own.transform.rotation = world.transform.rotation = Quaternion.Euler(0, 90, 0);

		Play.For(1);

		// 90 degrees a second about X: on its own axes it pitches down, on the world's it rolls.
		Play.Near(new Vector3(0, -1, 0), own.transform.forward);
		Play.Near(new Vector3(1, 0, 0), world.transform.forward);
		Play.Near(new Vector3(0, 1, 0), world.transform.right);
	}
}
