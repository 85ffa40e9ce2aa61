using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the game through the host as a user would, and reads what it printed.
/// </summary>
static class Play
{
	public static readonly List<string> Output = new List<string> ();

	public static void Setup (int seed = 1)
	{
		Output.Clear ();
		Engine.Output = Output.Add;
		Game.Setup (seed);
	}

	public static void Do (params string[] commands)
	{
		foreach (string command in commands) {
			Game.Command (command);
		}
	}

	public static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	public static T Get<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static GameStateManager State {
		get { return GameStateManager.Instance; }
	}

	/// <summary>
	/// From the menu, a run on these lands (this land second, its neighbours first and third)
	/// with these machines on, entered as the hub enters a land.
	/// </summary>
	public static void Enter (string left, string land, string right, string machines = "000", string king = null)
	{
		Setup ();
		Do ("wait 0.02", "click ReturnToMenuButton");
		List<string> lands = new List<string> { left, land, right };
		lands.AddRange (Game.Lands.Where (l => !lands.Contains (l)).Take (2));
		State.SetStartStates (new[] { null, king, null, "Wolf", null }, lands.ToArray (), 0);
		for (int i = 0; i < 3; i++) {
			State.machineStates [i] = machines [i] == '1';
		}
		Object.DontDestroyOnLoad (State);
		State.LoadLand (land);
		Engine.Run (0.06f);
	}
}
