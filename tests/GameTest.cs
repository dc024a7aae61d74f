using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game anew, with its save file in a folder of its own, and drives it with
/// the example's input commands. A world point (x, y) is at screen pixel (400 + 40x, 240 + 40y).
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Scenes.Register();
	}

	protected static void Play(params string[] commands)
	{
		foreach(string command in commands)
		{
			Assert.True(Program.Run(command), command);
		}
	}

	protected static GameObject Find(string name)
	{
		return Host.Objects.First(o => o.name == name);
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<TextMesh>().text;
	}

	protected static string Picture(string name)
	{
		return Find(name).GetComponent<SpriteRenderer>().sprite.name;
	}
}
