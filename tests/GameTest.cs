using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time, each from a reset engine and empty prefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter();

	protected GameTest () {
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Translator.language = 0;
		Translator.fixchangelanguae = false;
		Console.SetOut(printed);
	}

	public void Dispose () { Console.SetOut(console); }

	// What the game printed so far, and no script threw.
	protected string Printed {
		get {
			Assert.DoesNotContain("[exception]", printed.ToString());
			return printed.ToString();
		}
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands) Program.Run(command);
	}

	// Starts the game at Home, then loads a scene as a script's LoadLevel would.
	protected static void StartAt (string scene) {
		Program.Start();
		Run("frames 1");
		if (scene != "Home") {
			Host.LoadScene(scene);
			Run("frames 1");
		}
	}

	protected static T Get<T> (string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	protected static Singleton Manager { get { return Get<Singleton>("Manager"); } }
	protected static string Text (string label) { return Get<UILabel>(label).text; }
}
