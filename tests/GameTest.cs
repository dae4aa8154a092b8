using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a player does: Play's scenes, LevelSelect loaded, touches fed through the
/// host's commands. Console output is kept for the assertions, and nothing may reach the error log.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter console = new StringWriter(), errors = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(console);
		Console.SetError(errors);
		Engine.Reset();
		// A new run of the game starts with a new achievement manager.
		typeof(GPAchievementManager).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static)
			.SetValue(null, Activator.CreateInstance(typeof(GPAchievementManager), true));
		Scenes.Register();
		Engine.LoadScene("LevelSelect");
	}

	public void Dispose()
	{
		Assert.Equal("", errors.ToString());
	}

	protected static Player player { get { return Scenes.player; } }
	protected static ComputerEnemy enemy { get { return Scenes.enemy; } }

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Assert.True(Host.Run(command));
	}

	/// <summary>Picks stage 1 to 4 with swipes, loads it with a double tap, dismisses the tutorial
	/// and, unless asked not to, waits out the bow.</summary>
	protected static void Stage(int stage, bool bow = true)
	{
		for (int i = 1; i < stage; i++)
			Run("swipe -30 0", "wait 20");
		Run("doubletap", "wait 40", "tap 960 540", "wait 40");
		if (bow)
			Run("wait 95");
	}

	/// <summary>Puts a wrestler beside the dojo, over the killbox.</summary>
	protected static void Drop(SumoWrestler wrestler)
	{
		wrestler.transform.position = new Vector3(8, Scenes.DojoY - 1.5f, 0);
	}

	protected static void Place(SumoWrestler wrestler, float x)
	{
		wrestler.transform.position = new Vector3(x, Scenes.DojoY + Scenes.WrestlerSize / 2, 0);
	}
}
