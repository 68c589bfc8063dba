using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a scene of the example with nothing stored, and reads what the game writes.</summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Console.SetOut(output);
	}

	public void Dispose() => Console.SetOut(console);

	protected string Printed => output.ToString();

	protected int Count(string text) => Printed.Split(text).Length - 1;

	/// <summary>What a scene left by an earlier test wrote in its last frame is not read.</summary>
	protected void Start(string scene, int ape = 1)
	{
		MyConstants.CHAR_NO = ape;
		Program.Load(scene);
		output.GetStringBuilder().Clear();
		Engine.Frame();
	}
}
