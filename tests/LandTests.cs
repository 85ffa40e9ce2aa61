/*
 * Drives the game's hub and lands through the Play helper, stepping frames with Engine and
 * clicking screen points, then checks scene objects, animator bools, positions and the shared
 * GameStateManager. Most tests call Play.Enter, which resets the game, builds a run whose second
 * slot is the loaded land with its neighbours in slots 0 and 2, and sets the three machine flags
 * in that same order. The hub test instead goes from the menu through the Start button. Shared
 * helpers turn world points into clicks, sample the player's height per frame and tell shown
 * objects from hidden ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The hub, the lands, their levers and neighbour effects, walking and the small effects.
public class LandTests
{
	/// <summary>
	/// Maps each land to the hub stone object expected for it; the hub test expects only the stone
	/// of the land in run slot 2 to show once machine 2 is on.
	/// </summary>
	static readonly Dictionary<string, string> Stones = new Dictionary<string, string> {
		{ "Cave", "CLamp" }, { "Snow", "CSeed" }, { "Dessert", "CFog" }, { "Barmark", "CSnow" },
		{ "Berg", "CWater" }, { "Skog", "CMagnet" }, { "Mineral", "CBorr" }, { "Kalhygge", "CWind" }
	};

	/// <summary>
	/// Looked up on every access, so it finds the new clone after a level load replaces the old
	/// one.
	/// </summary>
	static Transform Player {
		get { return Play.Find ("Player(Clone)").transform; }
	}

	/// <summary>
	/// The world point at z 0 is projected through the main camera to screen space before the
	/// click. A seconds value of 0 only clicks and leaves the frame stepping to the caller.
	/// </summary>
	static void WalkTo (float x, float y, float seconds)
	{
		Engine.Click (GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ().WorldToScreenPoint (new Vector3 (x, y, 0)));
		Engine.Run (seconds);
	}

	// Clicks the target, runs 20 s and gives the highest y the player reached.
	static float HighestOnTheWayTo (Vector3 target)
	{
		// Starts at -5 so that any height the player reaches replaces it.
		float top = -5;
		WalkTo (target.x, target.y, 0);
		// Sampling every frame catches the peak partway along the route, which the final position
		// alone would not show.
		for (int i = 0; i < 1000; i++) {
			Engine.Frame ();
			top = Math.Max (top, Player.position.y);
		}
		return top;
	}

	static bool Shown (string name)
	{
		// Asserting creation first makes a misspelt or never-spawned name fail, instead of being
		// read as hidden; the return value then says whether Find locates it.
		Assert.Contains (Engine.objects, o => o.name == name);
		return Play.Find (name) != null;
	}

	[Fact]
	public void HubPlacesPlayerSignsAndStonesAndASignLeadsIntoItsLand ()
	{
		Play.Setup ();
		Play.Do ("wait 0.02", "click ReturnToMenuButton", "click StartButton", "wait 6.5");
		Assert.Equal ("Hub", Application.loadedLevelName);
		Assert.Equal (new Vector3 (0, -3.5f, -5), Player.position);
		string[] lands = Play.State.lands;
		// Each of the five run slots has a numbered sign placed where that land's named sign
		// stands; the Cave sign is named Grotta, hence the swap.
		for (int i = 0; i < 5; i++) {
			Assert.Equal (Play.Find ("Sign" + (i + 1)).transform.position, Play.Find ("Sign" + (lands [i] == "Cave" ? "Grotta" : lands [i])).transform.position);
		}
		// No machine is on yet, so no stone shows.
		Assert.All (Stones.Values, stone => Assert.False (Shown (stone)));

		Play.State.SetMachineState (2, true);
		Application.LoadLevel ("Hub");
		Play.Do ("wait 0.1");
		// With machine 2 on and the hub reloaded, exactly the stone whose key equals lands[2] must
		// show.
		Assert.All (Stones, stone => Assert.Equal (stone.Key == lands [2], Shown (stone.Value)));

		// The click spawns a PushObject marker that is gone 0.6 s later; after 3 more seconds the
		// player's collider covers the clicked point.
		WalkTo (2, -3, 0.1f);
		Assert.NotNull (Play.Find ("PushObject(Clone)"));
		Play.Do ("wait 0.6");
		Assert.Null (Play.Find ("PushObject(Clone)"));
		Play.Do ("wait 3");
		Assert.True (Player.GetComponent<Collider2D> ().OverlapPoint (new Vector2 (2, -3)));

		Play.Do ("click Sign" + (lands [1] == "Cave" ? "Grotta" : lands [1]));
		HubManager hub = Play.Get<HubManager> ("HubManager");
		// Waits at most 1000 frames for the hub's fade to finish; the level is still Hub with the
		// fader nearly opaque, and it changes 0.04 s later.
		for (int i = 0; i < 1000 && !hub.FadeDone; i++) {
			Engine.Frame ();
		}
		Assert.Equal ("Hub", Application.loadedLevelName);
		Assert.True (Play.Get<GUITexture> ("ScreenFader").color.a >= 0.9f);
		Play.Do ("wait 0.04");
		Assert.Equal (lands [1], Application.loadedLevelName);
	}

	[Fact]
	public void EnteringALandReadsItsNeighboursPlacesThePlayerAndSpawnsItsAnimals ()
	{
		// The fifth argument lands in slot 1 of the start states, so this run has a king, and
		// machines "001" turns on only slot 2.
		Play.Enter ("Snow", "Barmark", "Skog", "001", "Salamander");
		BarmarkManager land = Play.Get<BarmarkManager> ("BarmarkLand");
		// Slots map as 0 to the left, 1 to this land and 2 to the right, so "001" gives only
		// rightMachineOn.
		Assert.Equal (new object[] { "Snow", "Skog", false, false, true }, new object[] { land.leftLand, land.rightLand, land.machineOn, land.leftMachineOn, land.rightMachineOn });
		// Placed at playerStartPos; entering the Middleground puts the player at z -2.
		Assert.Equal (new Vector3 (-4, -3, -2), Player.position);
		FollowPlayer follow = Play.Get<FollowPlayer> ("Main Camera");
		// The camera is clamped to x between -9 and 9.5 and starts at the player's x of -4.
		Assert.Equal (new[] { -9, 9.5f, -4 }, new[] { follow.minX, follow.maxX, follow.transform.position.x });
		Assert.All (new[] { "Meercat", "ScoutMeercat", "KiwiBird", "SalamanderKing", "Salamander" }, a => Assert.NotNull (Play.Find (a + "Barmark(Clone)")));
		Assert.True (Shown ("SpaceBlocker"));
		Assert.True (Shown ("Magnet"));
		Assert.True (Play.Get<MusicPlayer> ("Musicplayer").Music.isPlaying);
		GUITexture fader = Play.Get<GUITexture> ("ScreenFader");
		// The fader is still on at 1 s and off with a clear colour by 1.6 s.
		Play.Do ("wait 1");
		Assert.True (fader.enabled);
		Play.Do ("wait 0.6");
		Assert.False (fader.enabled);
		Assert.Equal (Color.clear, fader.color);

		// Without a king and with every machine off, the meercat still spawns but the king and
		// SpaceBlocker do not.
		Play.Enter ("Snow", "Barmark", "Skog");
		Assert.NotNull (Play.Find ("MeercatBarmark(Clone)"));
		Assert.Null (Play.Find ("SalamanderKingBarmark(Clone)"));
		Assert.False (Shown ("SpaceBlocker"));
	}

	[Fact]
	public void LeverSwitchesTheMachineOnAndOff ()
	{
		Play.Enter ("Snow", "Kalhygge", "Dessert", "001");
		Animator player = Play.Get<PlayerMovement> ("Player(Clone)").animator;
		// The lever sets slot 1, this land's own machine, and moves the player to the lever stand
		// at (4, -2, -5) with a turnon trigger.
		Play.Do ("click Lever", "wait 0.04");
		Assert.True (Play.State.machineStates [1]);
		Assert.Equal (new Vector3 (4, -2, -5), Player.position);
		Assert.Contains ("turnon", player.triggers);
		Assert.True (Shown ("Wind"));
		Assert.True (Play.Get<Animator> ("PaperPlaneParent").GetBool ("go"));
		Assert.True (Play.Get<Animator> ("Fog").GetBool ("Wind"));

		// A second click reverses every effect of the first.
		Play.Do ("click Lever", "wait 0.04");
		Assert.False (Play.State.machineStates [1]);
		Assert.Contains ("turnoff", player.triggers);
		Assert.False (Shown ("Wind"));
		Assert.False (Play.Get<Animator> ("PaperPlaneParent").GetBool ("go"));
		Assert.False (Play.Get<Animator> ("Fog").GetBool ("Wind"));

		// Barmark's wind snow goes with Barmark's own machine.
		Play.Enter ("Berg", "Barmark", "Kalhygge", "111");
		Play.Do ("click Lever", "wait 0.04");
		Assert.False (Shown ("WindSnow"));
	}

	[Fact]
	public void SnowLeverBringsAndSendsOffTheBullfinches ()
	{
		Play.Enter ("Berg", "Snow", "Mineral");
		// No bullfinches exist before the lever; the first click spawns them and the second
		// removes them within 0.1 s.
		Assert.Null (Play.Find ("DomherreSnow(Clone)"));
		Play.Do ("click Lever", "wait 0.04");
		Assert.False (Play.Get<Animator> ("DomherreSnow(Clone)").GetBool ("startIn"));
		Play.Do ("click Lever", "wait 0.1");
		Assert.Null (Play.Find ("DomherreSnow(Clone)"));
	}

	// The neighbours left and right of the land, the three machines (left, this, right), what shows
	// and what is hidden; "Name.flag" is an animator bool that is set.
	[Theory]
	[InlineData ("Cave Barmark Skog", "101", "MagnetLamp Magnet", "Lamp Snow")]
	[InlineData ("Cave Barmark Skog", "100", "Lamp", "MagnetLamp Magnet")]
	[InlineData ("Mineral Barmark Berg", "101", "Drill Water WaterBack DrillWater", "SnowWater")]
	[InlineData ("Berg Barmark Kalhygge", "111", "Snow SnowMD.on TrippleSnow.on Player(Clone).snow Water WaterBack WindSnow SnowWater.on PaperPlaneParent.go", "")]
	[InlineData ("Snow Barmark Dessert", "101", "SeedFog SeedFogBack Fog", "Seed")]
	[InlineData ("Snow Barmark Dessert", "100", "Seed", "SeedFog Fog")]
	[InlineData ("Kalhygge Barmark Dessert", "101", "Fog.Wind PaperPlaneParent.go", "WindSnow")]
	[InlineData ("Berg Snow Mineral", "101", "WaterDrill Drill Water", "Seed")]
	[InlineData ("Barmark Snow Cave", "101", "Snow SnowBackdrop LampBD", "SnowAboveMidCollide dunkel norrsken")]
	[InlineData ("Dessert Snow Kalhygge", "101", "Fog.Wind FogFore PaperPlaneParent.go", "")]
	[InlineData ("Kalhygge Snow Dessert", "110", "PaperPlaneParent.go DomherreSnow(Clone)", "Fog FogFore")]
	[InlineData ("Skog Snow Cave", "010", "Seed Seed1 Seed2 Seed3 dunkel norrsken DomherreSnow(Clone)", "Magnet LampBD")]
	[InlineData ("Kalhygge Skog Cave", "111", "Magnet ForestBird1.FlyAway BirdCage.Open Stone1.rise Lamp PaperPlaneParent.go", "")]
	[InlineData ("Mineral Skog Dessert", "101", "Drill Fog", "Magnet")]
	[InlineData ("Snow Skog Berg", "101", "Seed SeedFore Water", "")]
	[InlineData ("Barmark Skog Berg", "100", "Snow SnowFore SnowBack", "Water")]
	[InlineData ("Snow Kalhygge Cave", "111", "Wind Seed Lamp PaperPlaneParent.go", "")]
	[InlineData ("Berg Kalhygge Dessert", "101", "Water Fog", "Wind")]
	[InlineData ("Barmark Kalhygge Skog", "101", "Snow SnowBG Magnet", "KalhyggeAboveMidCollide AMTree")]
	[InlineData ("Mineral Kalhygge Barmark", "100", "Drill KalhyggeAboveMidCollide", "AMTree Snow")]
	[InlineData ("Kalhygge Mineral Cave", "111", "Crystals.on Drill Lamp PaperPlaneParent.go", "")]
	[InlineData ("Snow Mineral Dessert", "101", "Seed SeedForeground Fog", "Drill Crystals")]
	[InlineData ("Barmark Mineral Berg", "101", "Snow SnowForeground SnowWater", "Water")]
	[InlineData ("Berg Mineral Snow", "101", "SeedWater Seed", "Water")]
	[InlineData ("Berg Mineral Skog", "100", "Water", "Magnet")]
	public void NeighbourMachinesChangeTheScenery (string lands, string machines, string shown, string hidden)
	{
		// The space-separated land list gives the left, this and right land, in the order Enter
		// takes them.
		string[] l = lands.Split (' ');
		Play.Enter (l [0], l [1], l [2], machines);
		// Empty entries are dropped, so an empty column checks nothing instead of looking up a
		// blank name.
		foreach (string part in shown.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
			// "SnowMD.on" splits into the object SnowMD and the bool on; a plain name needs only
			// to show.
			string[] name = part.Split ('.');
			Assert.True (Shown (name [0]), part);
			// The length test short-circuits, so GetBool runs only for dotted entries.
			Assert.True (name.Length == 1 || Play.Get<Animator> (name [0]).GetBool (name [1]), part);
		}
		foreach (string part in hidden.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
			Assert.False (Shown (part), part);
		}
		// The land must load without the engine recording any error.
		Assert.Empty (Engine.errors);
	}

	[Fact]
	public void WalkerTurnsBackAtTheMiddlegroundsEdge ()
	{
		Play.Enter ("Snow", "Barmark", "Skog");
		Animal meercat = Play.Get<Animal> ("MeercatBarmark(Clone)");
		float x = meercat.transform.position.x;
		// Waits up to 10000 frames for the meercat's first move, so its left flag reflects a real
		// walking direction.
		for (int i = 0; i < 10000 && meercat.transform.position.x == x; i++) {
			Engine.Frame ();
		}
		bool left = meercat.left;
		// Puts it at x 15.5 on the side it is heading toward; within 0.2 s it must turn and stay
		// inside 15.6 either way.
		meercat.transform.position = new Vector3 (left ? -15.5f : 15.5f, -1, -1);
		Engine.Run (0.2f);
		Assert.Equal (!left, meercat.left);
		Assert.InRange (meercat.transform.position.x, -15.6f, 15.6f);
	}

	[Fact]
	public void WalkerDrawsANewStateAfterItsWalkAndWalksAgain ()
	{
		Play.Enter ("Snow", "Barmark", "Skog");
		Animator meercat = Play.Get<Animal> ("MeercatBarmark(Clone)").animator;
		int walks = 0;
		bool walking = false;
		// Counts rises of the walking bool; two separate walks must start within 100000 frames,
		// which is 2000 s at 20 s per 1000 frames.
		for (int i = 0; i < 100000 && walks < 2; i++) {
			Engine.Frame ();
			if (meercat.GetBool ("walking") && !walking) {
				walks++;
			}
			walking = meercat.GetBool ("walking");
		}
		Assert.Equal (2, walks);
	}

	[Fact]
	public void ReturnHubFadesOutToTheHubWhereTheMachinesStoneShows ()
	{
		Play.Enter ("Snow", "Barmark", "Skog");
		// The lever turns on Barmark's own machine before leaving, which is why the hub then shows
		// CSnow, the stone mapped to Barmark.
		Play.Do ("click Lever", "click ReturnHub", "wait 12.5");
		Assert.Equal ("Barmark", Application.loadedLevelName);
		// After 12.5 s the fade is under way but the level has not yet changed.
		Assert.True (Play.Get<GUITexture> ("ScreenFader").color.a > 0.3f);
		Assert.True (Play.Get<MusicPlayer> ("Musicplayer").Music.volume < 1);
		Play.Do ("wait 2");
		Assert.Equal ("Hub", Application.loadedLevelName);
		Assert.True (Shown ("CSnow"));
	}

	[Fact]
	public void PlayerWalksStraightWithFootstepsAndStopsThere ()
	{
		Play.Enter ("Snow", "Barmark", "Skog");
		PlayerMovement player = Play.Get<PlayerMovement> ("Player(Clone)");
		// The player starts at x -4, so reaching about -2 after 2 s means roughly one unit per
		// second.
		WalkTo (0, -3, 2);
		Assert.InRange (Player.position.x, -2.2f, -1.8f);
		Assert.True (player.DirtFS.isPlaying);
		Play.Do ("wait 3");
		// Three seconds later it has stopped just short of the clicked x of 0, with footsteps and
		// walking both off.
		Assert.InRange (Player.position.x, -0.5f, 0);
		Assert.False (player.DirtFS.isPlaying);
		Assert.False (player.animator.GetBool ("walking"));
	}

	[Fact]
	public void BergPlayerFollowsThePathPoints ()
	{
		Play.Enter ("Snow", "Berg", "Skog");
		Vector3 target = Play.Find ("path20").transform.position;
		// A peak above -2.2 shows the route climbed along the path points instead of going
		// straight to the target.
		Assert.True (HighestOnTheWayTo (target) > -2.2f);
		Assert.True (Player.GetComponent<Collider2D> ().OverlapPoint (target));
		Assert.False (Play.Get<PlayerMovement> ("Player(Clone)").animator.GetBool ("walking"));

		// From a stand exactly on path5, a click on path8 goes up over path6 and path7 and stops at path8.
		Player.position = Play.Find ("path5").transform.position + new Vector3 (0, 0, -2);
		target = Play.Find ("path8").transform.position;
		Assert.True (HighestOnTheWayTo (target) > -2.4f);
		Assert.True (Player.GetComponent<Collider2D> ().OverlapPoint (target));
		// It arrives at path8 from the left and stops there without passing it.
		Assert.True (Player.position.x < target.x);
	}

	[Fact]
	public void CavePlayerStopsAtObstaclesAndChangesDepthAboveTheMiddleground ()
	{
		Play.Enter ("Snow", "Cave", "Skog");
		PlayerMovement player = Play.Get<PlayerMovement> ("Player(Clone)");
		WalkTo (0, 1.5f, 2);
		Assert.True (player.CaveSandFS.isPlaying);
		Play.Do ("wait 4");
		// Above the middleground the player sits at z -2.
		Assert.Equal (-2, Player.position.z);
		WalkTo (9, -3, 15);
		// Back below it returns to z -5, and an x between 5 and 6.6 shows it stopped short of the
		// clicked x of 9.
		Assert.Equal (-5, Player.position.z);
		Assert.InRange (Player.position.x, 5, 6.6f);
		Assert.False (player.animator.GetBool ("walking"));
	}

	[Theory]
	[InlineData ("Cave", "CavewaterTexture")]
	[InlineData ("Dessert", "DesertwaterTexture")]
	public void WaterSwitchesThePlayersLookAndDepth (string land, string texture)
	{
		Play.Enter ("Snow", land, "Skog");
		Material look = Play.Get<Renderer> ("PlayerModel").material;
		// At x -1 the player is in the water: the water texture, the water bool and the Water
		// object moved to z 1.
		WalkTo (-1, -3, 4);
		Assert.Equal (texture, look.textures ["_MainTex"].name);
		Assert.True (Play.Get<PlayerMovement> ("Player(Clone)").animator.GetBool ("water"));
		Assert.Equal (1, Play.Find ("Water").transform.position.z);
		// At x 3 the normal texture returns and Water moves to z -6.
		WalkTo (3, -3, 4);
		Assert.Equal ("normalTexture", look.textures ["_MainTex"].name);
		Assert.Equal (-6, Play.Find ("Water").transform.position.z);
	}

	[Fact]
	public void IntrosAreRememberedAndSeedsHideWhenDone ()
	{
		Play.Enter ("Snow", "Barmark", "Skog");
		// On the first visit the intro bool is off; after 3.2 s the state records the intro as
		// seen.
		Assert.False (Play.Get<Animator> ("BarmarkSW").GetBool ("startOn"));
		Play.Do ("wait 3.2");
		Assert.True (Play.State.BarmarkStarton);
		// Reloading the land turns the intro bools on straight away.
		Play.State.LoadLand ("Barmark");
		Play.Do ("wait 0.06");
		Assert.True (Play.Get<Animator> ("BarmarkSW").GetBool ("startOn"));
		Assert.True (Play.Get<Animator> ("BarmarkSnow").GetBool ("starton"));

		Play.Enter ("Snow", "Skog", "Berg");
		Play.Do ("wait 3.2");
		Assert.True (Play.State.SkogStarton);
		Assert.True (Play.Get<Animator> ("SkogMagnet").GetBool ("startOn"));

		// With Snow's own machine on, the seeds show at first and are hidden 2.2 s later.
		Play.Enter ("Berg", "Snow", "Mineral", "010");
		Assert.True (Shown ("Seed"));
		Play.Do ("wait 2.2");
		Assert.False (Shown ("Seed"));
	}

	[Fact]
	public void SmallEffectsLightDepthPlaneHoldAndSoundOff ()
	{
		Play.Enter ("Snow", "Kalhygge", "Skog");
		WalkTo (4, -3, 5);
		// The light moves to z -6 while the player is near it and back to z -3 three seconds
		// later.
		Assert.Equal (-6, Play.Find ("KalhyggeLight").transform.position.z);
		Play.Do ("wait 3");
		Assert.Equal (-3, Play.Find ("KalhyggeLight").transform.position.z);
		// Moved to the origin, the paper plane snaps back to its parent's position within 0.02 s.
		Play.Find ("Paperplane").transform.position = new Vector3 (0, 0, 0);
		Play.Do ("wait 0.02");
		Assert.Equal (Play.Find ("PaperPlaneParent").transform.position, Play.Find ("Paperplane").transform.position);

		Assert.False (AudioListener.pause);
		// Setting SoundOff before the reload leaves the audio listener paused once the land loads.
		Play.Get<ForeverScr> ("Controller").SoundOff = true;
		Play.State.LoadLand ("Kalhygge");
		Play.Do ("wait 0.06");
		Assert.True (AudioListener.pause);
	}
}
