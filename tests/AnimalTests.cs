/*
 * Checks how animals move, turn, react to touches and taps, and end, by building one animal on a
 * bare GameObject and stepping the Engine frame by frame. Each test resets the Engine and seeds
 * Random first, so outcomes that rest on random draws repeat from run to run. Touches are made by
 * dropping a named trigger box where it overlaps the animal and running one frame, so the physics
 * step sends the messages. The last test plays a whole level through Play and walks the player
 * about by clicking on screen points.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using State = AnimalManager.State;

public class AnimalTests
{
	// A run on these lands, and an animal of type T made as a scene would hold it.
	static T MakeAnimal<T> (string land = "Barmark") where T : Animal
	{
		// The reset must come before seeding and setting start states, or state from an earlier
		// test would carry over into this one.
		Engine.Reset ();
		UnityEngine.Random.InitState (3);
		// The chosen land sits in slot 0, which the later checks treat as this land: machine 0 is
		// the one the SalamanderKing test switches.
		GameStateManager.Instance.SetStartStates (new[] { "Salamander", "Wolf", null, null, null }, new[] { land, "Cave", "Snow", "Skog", "Dessert" }, 0);
		GameObject go = new GameObject (typeof (T).Name);
		Animator animator = go.AddComponent<Animator> ();
		// The End state, entered on the "end" trigger, is what the destruction test waits on; the
		// Walk state follows the "walking" bool.
		animator.AddState ("End", "end", a => a.Trigger ("end"));
		animator.AddState ("Walk", "walk", a => a.GetBool ("walking"));
		T animal = go.AddComponent<T> ();
		animal.animator = animator;
		// Every public AudioSource field on Animal gets its own source on the same object, so
		// later checks such as interactionSound.isPlaying have a component to read.
		foreach (FieldInfo f in typeof (Animal).GetFields ().Where (f => f.FieldType == typeof (AudioSource))) {
			f.SetValue (animal, go.AddComponent<AudioSource> ());
		}
		// A body and a box together let the physics step count this object as a moving collider
		// that the trigger boxes below can meet.
		go.AddComponent<Rigidbody2D> ();
		go.AddComponent<Collider2D> ();
		Engine.Frame ();
		return animal;
	}

	/// <summary>
	/// The new box keeps the default 1 by 1 size, so it meets another default box when their
	/// centres lie less than 1 apart on each axis; at 0.8 against 0 they meet, since 0.8 &lt; (1 +
	/// 1) / 2.
	/// </summary>
	static Collider2D Touch (string name, Vector3 at)
	{
		GameObject go = new GameObject (name);
		go.transform.position = at;
		Collider2D box = go.AddComponent<Collider2D> ();
		box.isTrigger = true;
		Engine.Frame ();
		return box;
	}

	[Fact]
	public void StateMachineNeverWalksTwiceInARow ()
	{
		Engine.Reset ();
		UnityEngine.Random.InitState (1);
		// OrderBy sorts by the enum's values, so each expected array must be written in the order
		// State declares its members; 500 draws under seed 1 are enough for every allowed outcome
		// to show up.
		Assert.Equal (new[] { State.Idle, State.Action }, Enumerable.Range (0, 500).Select (i => AnimalManager.Instance.StateMachine (State.Walking)).Distinct ().OrderBy (s => s));
		Assert.Equal (new[] { State.Walking, State.Idle, State.Action }, Enumerable.Range (0, 500).Select (i => AnimalManager.Instance.StateMachine (State.Idle)).Distinct ().OrderBy (s => s));
	}

	[Fact]
	public void AnimalWandersByTheStateMachine ()
	{
		Meercat meercat = MakeAnimal<Meercat> ();
		// The cap of 10000 frames ends the loop if walking never starts, and the assertion below
		// then fails instead of hanging.
		for (int i = 0; i < 10000 && !meercat.animator.GetBool ("walking"); i++) {
			Engine.Frame ();
		}
		float x = meercat.transform.position.x;
		Engine.Run (0.2f);
		Assert.True (meercat.animator.GetBool ("walking"));
		// Facing left must mean a smaller x after 0.2 seconds; facing right must mean a larger x.
		Assert.True (meercat.left ? meercat.transform.position.x < x : meercat.transform.position.x > x);
	}

	[Theory]
	[InlineData (typeof (Meercat), "RiverCollider", true)]
	[InlineData (typeof (Meercat), "SpaceBlocker", true)]
	[InlineData (typeof (SalamanderKing), "RiverCollider", false)]
	[InlineData (typeof (ScoutMeercat), "RiverCollider", false)]
	public void WalkersTurnAtRiversAndBlockersButKingsPass (System.Type type, string blocker, bool turns)
	{
		// The type comes as data, so MakeAnimal is built and called through reflection, and every
		// argument must be given, which is why the default land is written out.
		Animal animal = (Animal)typeof (AnimalTests).GetMethod ("MakeAnimal", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod (type).Invoke (null, new object[] { "Barmark" });
		bool left = animal.left;
		// Placing the box at the animal's own position makes the two boxes overlap fully.
		Touch (blocker, animal.transform.position);
		Assert.Equal (turns, animal.left != left);
		Assert.Equal (animal.left, animal.animator.GetBool ("left"));
	}

	// AnimCol turns its animal at the player (not on Berg) and at the lever, which also starts it walking.
	[Theory]
	[InlineData ("Barmark", "PlayerColCheck", true, false)]
	[InlineData ("Berg", "PlayerColCheck", false, false)]
	[InlineData ("Barmark", "Lever", true, true)]
	[InlineData ("Barmark", "LeverCol", true, true)]
	public void AnimColTurnsAtThePlayerAndTheLever (string land, string name, bool turns, bool walks)
	{
		Meercat meercat = MakeAnimal<Meercat> (land);
		GameObject near = new GameObject ("AnimCol");
		near.transform.parent = meercat.transform;
		near.AddComponent<Collider2D> ().isTrigger = true;
		near.AddComponent<AnimCol> ();
		Touch (name, new Vector3 (0.8f, 0, 0));
		// Under seed 3 the meercat must face left as made, so a turn shows as left turning false,
		// and the Berg row shows no turn at all.
		Assert.Equal (turns, !meercat.left);
		Assert.Equal (meercat.left, meercat.animator.GetBool ("left"));
		Assert.Equal (walks, meercat.animator.GetBool ("walking"));
	}

	[Fact]
	public void AnimalIsDrawnBehindOnlyWhileInsideAboveMiddleground ()
	{
		Meercat meercat = MakeAnimal<Meercat> ();
		Renderer look = meercat.gameObject.AddComponent<Renderer> ();
		GameObject near = new GameObject ("AnimCol");
		near.transform.parent = meercat.transform;
		near.AddComponent<Collider2D> ();
		near.AddComponent<AnimCol> ();
		// The AnimCol box here is not a trigger, but the touching box is, and that is enough for
		// the messages to be sent.
		Collider2D above = Touch ("Above Middleground", Vector3.zero);
		Assert.Equal ("AnimalBehind", look.sortingLayerName);
		// At x = 5 the centres lie 5 apart, not under 1, so the boxes no longer meet, and after
		// the next frame the layer goes back.
		above.transform.position = new Vector3 (5, 0, 0);
		Engine.Frame ();
		Assert.Equal ("AnimalAbove", look.sortingLayerName);
	}

	[Fact]
	public void EndedAnimalIsDestroyedOnceItsEndAnimationPlays ()
	{
		Meercat meercat = MakeAnimal<Meercat> ();
		meercat.End ();
		Engine.Frame ();
		// Destroy only queues the object, so after the first frame the meercat is still alive; the
		// implicit bool turns false once it has been destroyed.
		Assert.True (meercat);
		Engine.Frame ();
		Assert.False (meercat);
	}

	[Fact]
	public void BullfinchActsAfterItsDelayAndGoesAtItsEnd ()
	{
		Domherre bird = MakeAnimal<Domherre> ("Snow");
		bird.Danimator = bird.animator;
		// No action may come within 2.9 seconds; a further 60 seconds must bring one.
		Engine.Run (2.9f);
		Assert.DoesNotContain ("action", bird.animator.triggers);
		Engine.Run (60);
		Assert.Contains ("action", bird.animator.triggers);
		bird.End ();
		Engine.Run (0.04f);
		Assert.False (bird);
	}

	[Fact]
	public void SalamanderKingLooksSnowyWhileThisLandsMachineIsOn ()
	{
		SalamanderKing king = MakeAnimal<SalamanderKing> ();
		GameStateManager.Instance.SetMachineState (0, true);
		Engine.Frame ();
		Assert.True (king.animator.GetBool ("snow"));
		GameStateManager.Instance.SetMachineState (0, false);
		Engine.Frame ();
		Assert.False (king.animator.GetBool ("snow"));
	}

	static void WalkTo (float x, float y)
	{
		// Precondition: a loaded level must hold an object tagged MainCamera with a Camera, or the
		// lookup gives null; the 8 seconds give the walk time to finish.
		Engine.Click (GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ().WorldToScreenPoint (new Vector3 (x, y, 0)));
		Engine.Run (8);
	}

	[Fact]
	public void TappedAnimalsReactAndANearKingTalksAboutItsMachinesAfterOneSalute ()
	{
		Play.Enter ("Snow", "Barmark", "Skog", "100", "Salamander");
		Animal meercat = Play.Get<Animal> ("MeercatBarmark(Clone)");
		Play.Do ("click MeercatBarmark(Clone)");
		Assert.Contains ("interaction", meercat.animator.triggers);
		Assert.True (meercat.interactionSound.isPlaying);

		Animal king = Play.Get<Animal> ("SalamanderKingBarmark(Clone)");
		Animator player = Play.Get<PlayerMovement> ("Player(Clone)").animator;
		Play.Do ("click SalamanderKingBarmark(Clone)");
		Assert.Contains ("playerinteraction", king.animator.triggers);
		Assert.DoesNotContain ("charinteraction", king.animator.triggers);

		// The player stops short of the king: its x must end between 0.5 and 1.5 although the
		// click is at 3.
		WalkTo (3, -2.6f);
		Assert.True (king.playerNear);
		Assert.Contains ("salute", player.triggers);
		Assert.InRange (Play.Find ("Player(Clone)").transform.position.x, 0.5f, 1.5f);
		Play.Do ("click SalamanderKingBarmark(Clone)");
		Assert.Contains ("charinteraction", king.animator.triggers);
		Animator bubble = Play.Get<Animator> ("KingCollider");
		// The bubble must show Snow as true, and it must hold a Barmark parameter whose value is
		// false.
		Assert.True (bubble.GetBool ("Snow"));
		Assert.Contains ("Barmark", bubble.parameters.Keys);
		Assert.False (bubble.GetBool ("Barmark"));
		Assert.Contains ("talk", bubble.triggers);

		// Clearing the player's triggers lets the last check see whether a second visit brings a
		// new salute, which it must not.
		player.triggers.Clear ();
		WalkTo (-4, -3);
		Assert.False (king.playerNear);
		WalkTo (3, -2.6f);
		Assert.True (king.playerNear);
		Assert.DoesNotContain ("salute", player.triggers);
	}
}
