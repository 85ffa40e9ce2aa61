/*
 * Checks GameStateManager: how a new run picks lands and kings and moves from Starting to Hub,
 * which machines each king likes, how offsets from the current land wrap round, and how flowers
 * are stored. NewState gives most tests a fresh Engine, a fixed seed and a fixed order of five
 * lands, so slot numbers in the checks map to known lands.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameStateTests
{
	static GameStateManager NewState (params string[] kings)
	{
		Engine.Reset ();
		Random.InitState (1);
		GameStateManager state = GameStateManager.Instance;
		// Slots 0 to 4 hold Cave, Snow, Berg, Barmark and Dessert, and the third argument leaves
		// slot 0 as the current land.
		state.SetStartStates (kings, new[] { "Cave", "Snow", "Berg", "Barmark", "Dessert" }, 0);
		return state;
	}

	[Fact]
	public void NewRunPicksFiveLandsAndTwoKingsOnTheirLandsThenOpensTheHub ()
	{
		Dictionary<string, string> kingOf = new Dictionary<string, string> {
			{ "Barmark", "Salamander" }, { "Snow", "Peacock" }, { "Berg", "Warthog" }, { "Cave", "Wolf" },
			{ "Dessert", "Turtle" }, { "Kalhygge", "Reindeer" }, { "Mineral", "Platypus" }, { "Skog", "Lynx" }
		};
		Engine.Reset ();
		// Only the Starting scene builds anything, its StartManager; Hub loads empty, so what
		// survives into Hub must come from Starting.
		Engine.AddScene ("Starting", () => new GameObject ("StartManager", typeof (StartManager)));
		Engine.AddScene ("Hub", () => { });
		Engine.Start ();
		Engine.Frame ();
		GameStateManager state = GameStateManager.Instance;

		Assert.Equal (5, state.lands.Distinct ().Count ());
		Assert.Subset (kingOf.Keys.ToHashSet (), state.lands.ToHashSet ());
		int[] kingSlots = Enumerable.Range (0, 5).Where (i => state.kings [i] != null).ToArray ();
		Assert.Equal (2, kingSlots.Length);
		Assert.All (kingSlots, i => Assert.Equal (kingOf [state.lands [i]], state.kings [i]));
		// Joined and sorted, the two kings' lists must be exactly 0 to 4, so each machine is liked
		// by exactly one king.
		List<int> likes = state.GetKingsLikeMachines (state.kings [kingSlots [0]]).Concat (state.GetKingsLikeMachines (state.kings [kingSlots [1]])).ToList ();
		Assert.Equal (new[] { 0, 1, 2, 3, 4 }, likes.OrderBy (m => m));
		Assert.Equal (new bool[5], state.machineStates);
		// The player object path must have a single digit from 0 to 5 as its middle part.
		Assert.Matches ("^Player/[0-5]/Player$", state.playerObj);

		// The switch to Hub must come between 6.2 and 6.5 seconds, and the same manager must still
		// be the instance afterwards.
		Engine.Run (6.2f);
		Assert.Equal ("Starting", Application.loadedLevelName);
		Engine.Run (0.3f);
		Assert.Equal ("Hub", Application.loadedLevelName);
		Assert.Same (state, GameStateManager.Instance);
	}

	// One row for each branch of the likes table: the two kings' slots and what each likes.
	[Theory]
	[InlineData (0, 1, new[] { 0, 2, 4 }, new[] { 1, 3 })]
	[InlineData (0, 2, new[] { 0, 4 }, new[] { 1, 3, 2 })]
	[InlineData (2, 4, new[] { 0, 2 }, new[] { 1, 3, 4 })]
	[InlineData (1, 2, new[] { 1, 3 }, new[] { 0, 2, 4 })]
	[InlineData (1, 3, new[] { 0, 1 }, new[] { 3, 2, 4 })]
	public void KingsLikeTheMachinesTheirSlotsGive (int one, int two, int[] oneLikes, int[] twoLikes)
	{
		string[] kings = new string[5];
		kings [one] = "Wolf";
		kings [two] = "Lynx";
		GameStateManager state = NewState (kings);

		// Assert.Equal compares order as well as content, so a row such as 0, 2 must give Lynx 1,
		// 3, 2 in that order.
		Assert.Equal (oneLikes, state.GetKingsLikeMachines ("Wolf"));
		Assert.Equal (twoLikes, state.GetKingsLikeMachines ("Lynx"));
		// A king on no slot likes nothing and has no other king.
		Assert.Empty (state.GetKingsLikeMachines ("Peacock"));
		Assert.Equal ("Wolf", state.GetKingThatLikesLand (oneLikes [0]));
		Assert.Equal ("Lynx", state.GetKingThatLikesLand (twoLikes [0]));
		Assert.Equal ("Lynx", state.GetOtherKing ("Wolf"));
		Assert.Equal ("Wolf", state.GetOtherKing ("Lynx"));
		Assert.Null (state.GetOtherKing ("Peacock"));
	}

	[Fact]
	public void OffsetsWrapOneStepAndMachinesReadByOffsetOrName ()
	{
		GameStateManager state = NewState ("Wolf", null, null, null, "Turtle");
		state.SetMachineState (4, true);

		// With slot 0 current, an offset of -1 wraps to slot 4: Dessert, with Turtle and machine 4
		// switched on.
		Assert.Equal ("Dessert", state.GetCurrentLand (-1));
		Assert.Equal ("Turtle", state.GetKing (-1));
		Assert.True (state.GetMachineState (-1));
		Assert.True (state.GetMachineState ("Dessert"));
		Assert.False (state.GetMachineState ("Mineral"));
		state.currentLandNumber = 4;
		// With slot 4 current, an offset of +1 wraps to slot 0: Cave and Wolf; an offset of 0 now
		// reads machine 4.
		Assert.Equal ("Cave", state.GetCurrentLand (1));
		Assert.Equal ("Wolf", state.GetKing (1));
		Assert.False (state.GetMachineState (1));
		Assert.True (state.GetMachineState (0));
		// GetLandByNumber uses absolute slots and ignores the current land.
		Assert.Equal ("Barmark", state.GetLandByNumber (3));

		// GetCurrentLandNumber still gives 0 after currentLandNumber was set to 4; it follows
		// currentState, and Dessert is in slot 4.
		Assert.Equal (0, state.GetCurrentLandNumber ());
		state.currentState = GameStateManager.GameState.Dessert;
		Assert.Equal (4, state.GetCurrentLandNumber ());
	}

	[Fact]
	public void FlowersAreAddedListedOverwrittenAndRemoved ()
	{
		GameStateManager state = NewState ("Wolf", "Lynx");
		Engine.AddPrefab ("Flowers/3", () => new GameObject ("Flower3"));
		Transform[] spots = Enumerable.Range (0, 11).Select (i => new GameObject ("spot").transform).ToArray ();
		for (int i = 0; i < 11; i++) {
			spots [i].position = new Vector3 (i, 1, 0);
		}

		state.AddFlower (0, 3, spots [0]);
		Assert.Equal (new Vector3 (0, 1, 0), GameObject.Find ("Flower3(Clone)").transform.position);
		Assert.Equal (new[] { spots [0] }, state.GetFlower (0, 3));
		Assert.Empty (state.GetFlower (1, 3));

		for (int i = 1; i < 11; i++) {
			state.AddFlower (0, 3, spots [i]);
		}
		// Eleven adds into one land and flower keep ten entries; spots[10] stays in the list,
		// while slot 9 still holds spots[9].
		Assert.Equal (10, state.GetFlower (0, 3).Count);
		Assert.Contains (spots [10], state.GetFlower (0, 3));
		Assert.Same (spots [9], state.flowers [0, 3, 9]);
		// Each add made a clone, and the count is read without running a frame.
		Assert.Equal (11, Engine.objects.Count (o => o.name == "Flower3(Clone)"));

		Transform twin = new GameObject ("twin").transform;
		twin.position = spots [9].position;
		state.flowers [0, 3, 8] = twin;
		// The twin in slot 8 shares spots[9]'s position and is cleared, while slot 9 keeps
		// spots[9]; removal goes by position, not by reference.
		state.RemoveFlower (0, spots [9]);
		Assert.Null (state.flowers [0, 3, 8]);
		Assert.Same (spots [9], state.flowers [0, 3, 9]);
		state.RemoveFlower (0, 3, 9);
		// Each removal takes one entry, so the ten become nine and then eight.
		Assert.Equal (8, state.GetFlower (0, 3).Count);
	}
}
