// Drives the game as a player does through the start (host/): a new save folder, the scene built
// by the host, the typed commands, and what the game printed.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Gra : IDisposable
{
	public readonly Session Host = new Session();
	public readonly StringBuilder Log = new StringBuilder();
	public readonly string Folder;

	// A first start on a phone set to the given language, with a save folder of its own; the game's
	// chance (Random) starts from the given seed.
	public Gra(string culture = "en-US", int los = 7)
	{
		Folder = Path.Combine(Path.GetTempPath(), "program-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("PROGRAM_DATA", Folder);
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		UnityEngine.Random.InitState(los);
		Debug.Output = s => Log.AppendLine(s);
		Host.Start();
	}

	// The program ends and starts again on the same save.
	public void Again() { Engine.UnloadScene(true); Host.Start(); }

	public void Run(params string[] lines) { foreach (string l in lines) Host.Run(l); }

	// The intro of a first start, then its way into the tower's main page.
	public void DoMenu() { Run("wait 40"); Assert.Equal(0, Master.instance.intManagerSkr.Podstrona); }

	// From the main page into a run, past the first run's tutorial.
	public void DoGry()
	{
		Run("click BtnPlay", "wait 5", "click BtnContinue", "wait 1");
		Assert.True(Master.instance.GameOn);
	}

	public string Screen() { return Host.Screen(); }

	// How many terrain scenes the run has asked for ("LoadLevelAdditiveAsync ...: nothing loaded").
	public int Prosby() { return Regex.Matches(Log.ToString(), "LoadLevelAdditiveAsync").Count; }

	public void Dispose()
	{
		Engine.UnloadScene(true);
		Debug.Output = Console.WriteLine;
		try { Directory.Delete(Folder, true); } catch (IOException) { }
	}
}
