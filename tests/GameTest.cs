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

	protected static int Count (string tag) {
		return GameObject.FindGameObjectsWithTag (tag).Length;
	}

	/// <summary>The game scene from its menu to a run: Play, then a tap in the tutorial.</summary>
	protected static void StartRun () {
		Host.Load ("game");
		Do ("wait 1.1", "tap Play", "wait 0.6", "tap", "wait 0.3");
		Assert.Equal (GameStates.INGAME, Game.GetCurrentState ());
	}

	/// <summary>Only the named spawners stay on.</summary>
	protected static void OnlySpawn (params string[] spawners) {
		foreach (string spawner in new[] { "SpawnController", "SpawnMod", "SpawnCoin", "SpawnTrap", "SpawnBoss" }.Except (spawners))
			Do ("set " + spawner + " enabled false");
	}
}
