using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh start of the app: its own prefs file, the game's statics as at launch,
/// and the start's host, fed the same commands that the start reads.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> Log = new List<string>();
	protected Host Host;
	readonly string prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".prefs");

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Debug.Output = Log.Add;
		GameController.QuestMode = false;
		GameController.SetCurrentLevel(0);
		MainMenuSceneScript.disableButtons = false;
		Rotation.stopsteer = false;
		Host = new Host();
	}

	/// <summary>Closes the app and starts it again; saved prefs stay.</summary>
	protected void Restart() { Host = new Host(); }

	public void Dispose()
	{
		Debug.Output = Console.WriteLine;
		File.Delete(prefs);
	}

	/// <summary>Runs the commands, one a line, as the start does.</summary>
	protected void Run(string commands)
	{
		foreach (string line in commands.Split('\n'))
			Host.Run(line);
	}

	protected static GameObject Find(string name) { return Host.Find(name); }

	protected static bool Active(string name) { return Find(name).activeInHierarchy; }

	protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }

	protected static WheelCollider Wheel(string name) { return Find(name).GetComponent<WheelCollider>(); }

	protected static Vector3 Position(string name) { return Find(name).transform.position; }

	protected static string Sprite(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }

	protected bool Logged(string line) { return Log.Contains(line); }

	/// <summary>From the main menu through free mode's car selection into the level with boat1.</summary>
	protected void StartFreeLevel(float seconds = 0)
	{
		Run("tap PlayButton\ntap FreeMode\ntap Play");
		Host.Wait(seconds);
	}
}
