/*
 * Each test gets a fresh temporary preferences file and a StringWriter in place of Console.Out;
 * Dispose restores the console, resets the store answer and InputX, and deletes the file.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, on a fresh preferences file, and keeps what it logs.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	protected readonly string prefs = Path.GetTempFileName();
	readonly TextWriter console = Console.Out;

	protected GameTest() { Console.SetOut(log); }

	public void Dispose()
	{
		Console.SetOut(console);
		BillingStore.AnswerPaid(false);
		InputX.Enabled = true;
		File.Delete(prefs);
	}

	protected void Start() { Host.Start(prefs); }
	protected static void Run(params string[] commands) { foreach (string c in commands) Host.Run(c); }
	/// <summary>
	/// First throws when no object has the name, so an unknown name fails the test.
	/// </summary>
	protected static GameObject Obj(string name) { return Player.Objects.First(o => o.name == name); }
	protected static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }
	protected static bool Shown(string name) { return Player.Objects.Any(o => o.name == name && o.activeInHierarchy); }
}
