using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine, with the start's scene builders, and drives the game with
/// the start's own commands; the printed lines are kept for the assertions.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected GameTest () {
		Host.Reset ();
		Market.Pays = false;
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Finished;
		if (Chartboost.hasRewardedVideo (CBLocation.Default))
			Chartboost.showRewardedVideo (CBLocation.Default);
		Scenes.Register ();
		Console.SetOut (output);
	}

	public void Dispose () {
		Console.SetOut (console);
	}

	protected string Output { get { return output.ToString (); } }

	protected static void Do (params string[] lines) {
		foreach (string line in lines)
			Program.Do (line);
	}

	protected static GameObject Find (string path) {
		return Host.Find (path);
	}

	protected static T Get<T> (string path) {
		return Host.Find (path).GetComponent<T> ();
	}

	protected static GameController Game { get { return Get<GameController> ("GameController"); } }

	protected static object Anim (string path, string name) {
		return Get<Animator> (path).values.TryGetValue (name, out object value) ? value : null;
	}

	/// <summary>Runs frames until the text is printed, for at most 20 s.</summary>
	protected void WaitFor (string text) {
		for (int i = 0; i < 1000 && !Output.Contains (text); i++)
			Host.Frame ();
		Assert.Contains (text, Output);
	}

	protected static int Clones (string name) {
		return UnityEngine.Object.FindObjectsOfType (typeof(Transform)).Count (t => ((Transform)t).gameObject.name == name + "(Clone)");
	}

	protected static string At (Vector3 p) {
		return string.Format (System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", p.x, p.y, p.z);
	}

	protected static int Count (string tag) {
		return GameObject.FindGameObjectsWithTag (tag).Length;
	}

	/// <summary>The game scene from its menu to a run: Play, then a tap in the tutorial. With
	/// spawners named, only those stay on ("" for none).</summary>
	protected static void StartRun (params string[] spawners) {
		Host.Load ("game");
		Do ("wait 1.1");
		if (spawners.Length > 0)
			foreach (string spawner in new[] { "SpawnController", "SpawnMod", "SpawnCoin", "SpawnTrap", "SpawnBoss" }.Except (spawners))
				Do ("set " + spawner + " enabled false");
		Do ("tap Play", "wait 0.6", "tap", "wait 0.3");
		Assert.Equal (GameStates.INGAME, Game.GetCurrentState ());
	}
}
