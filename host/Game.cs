/*
 * Builds the game for the host and turns its input lines into engine actions. Setup empties the
 * Engine, then registers one builder per scene in build order and one per prefab path, and loads
 * level 0. Scene builders run later, on each load; prefab builders run at once inside AddPrefab.
 * The builders make blank objects with box colliders, animators given state rules and the game's
 * scripts, and fill the scripts' empty fields through reflection: Wire fills AudioSource and
 * Animator fields, Placeholders fills GameObject fields. Command reads and drives the shared
 * Engine state, so Setup must run first.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for the game's build: the scenes in build order with the objects their
/// scripts look up, and the prefabs the scripts load. Scenery and art are blank placeholders named
/// after the fields that hold them. No game logic lives here.
/// </summary>
public static class Game
{
	/// <summary>
	/// Their order after Hub is their level index: Loader is 0 and Hub 4, so Cave is level 5 and
	/// Mineral level 12. Land also looks up a script type named after each entry plus "Manager".
	/// </summary>
	public static readonly string[] Lands = { "Cave", "Snow", "Berg", "Barmark", "Dessert", "Kalhygge", "Skog", "Mineral" };

	// The animals each land script spawns; a type ending in "King" is a king.
	static readonly string[][] Animals = {
		new[] { "Barmark", "Meercat", "ScoutMeercat", "KiwiBird", "SalamanderKing", "Salamander" },
		new[] { "Snow", "Monkey", "Pangolin", "PeacockKing", "Peacock", "Domherre" },
		new[] { "Mineral", "Penguin", "PenguinKid", "Hedgehog", "PlatypusKing", "Platypus" },
		new[] { "Skog", "Polarbear", "Sloth", "LynxKing", "Lynx" },
		new[] { "Kalhygge", "Anteater", "Anteaterkid", "Crocodile", "ReindeerKing", "Reindeer" }
	};

	// Scenery that shows before any machine changes it; the rest starts hidden.
	static readonly string[] Shown = { "dunkel", "norrsken", "SnowAboveMid", "SnowAboveMidCollide", "KalhyggeAboveMid", "KalhyggeAboveMidCollide", "AMTree", "ForestBird1", "ForestBird2", "BirdCage", "BirdCage2", "Stone1", "Stone2" };

	/// <summary>
	/// A new run of the build, started at level 0 with the data path inside an .obb.
	/// </summary>
	public static void Setup (int seed)
	{
		// Clears the previous run's objects, scenes and prefabs; without it a second Setup would
		// append a second build after the first.
		Engine.Reset ();
		UnityEngine.Random.InitState (seed);
		Application.dataPath = "/storage/emulated/0/Android/obb/game/main.1.game.obb";
		Engine.AddScene ("Loader", () => Make ("Loader", 0, 0, 0).AddComponent<AndroidSplitLoadFirstScene> ());
		Engine.AddScene ("Instructions", () => {
			MainCamera ();
			Button<ReturnToMenuButton> ("ReturnToMenuButton", 0, -3, null);
		});
		Engine.AddScene ("MainMenu", () => {
			MainCamera ();
			Wire (Make ("Controller", 0, 0, 0), typeof (ForeverScr));
			Button<StartButton> ("StartButton", 0, 0, null);
			Button<QuitButton> ("QuitButton", 0, -2, null);
		});
		Engine.AddScene ("Starting", () => {
			MainCamera ();
			Make ("StartManager", 0, 0, 0).AddComponent<StartManager> ();
		});
		Engine.AddScene ("Hub", Hub);
		// The foreach variable is fresh on each pass, so each stored builder, called only when its
		// level loads, builds its own land and not the last one.
		foreach (string land in Lands) {
			Engine.AddScene (land, () => Land (land));
		}
		for (int i = 0; i < 6; i++) {
			Engine.AddPrefab ("Player/" + i + "/Player", Player);
		}
		for (int i = 0; i < 15; i++) {
			string flower = "Flower" + i;
			// AddPrefab calls the builder at once, so "Flowers/3" holds an object named "Flower3".
			Engine.AddPrefab ("Flowers/" + i, () => new GameObject (flower));
		}
		Engine.AddPrefab ("PushObject", () => {
			GameObject push = new GameObject ("PushObject");
			// Enters End once any trigger has been set for 0.5 s, about 25 frames of 0.02 s. The
			// rule reads the set directly rather than through Trigger, so no trigger is used up.
			push.AddComponent<Animator> ().AddState ("End", "", a => a.triggers.Count > 0, 0.5f);
			Wire (push, typeof (PushObject));
			return push;
		});
		// Each row starts with its folder land and lists animal types after it; Cave, Berg and
		// Dessert have no row and so no animal prefabs.
		foreach (string[] land in Animals) {
			for (int i = 1; i < land.Length; i++) {
				string type = land [i], folder = land [0];
				// Animals stand 2 apart by their place in the row: in Barmark, Meercat (1) is at
				// -3, KiwiBird (3) at 1 and Salamander (5) at 5. Only Domherre is put at -6. The
				// prefab path reads, for example, "Animals/Meercat/Barmark/MeercatBarmark".
				float x = type == "Domherre" ? -6 : -5 + 2 * i;
				Engine.AddPrefab ("Animals/" + type + "/" + folder + "/" + type + folder, () => Animal (type, folder, x));
			}
		}
		Engine.Start ();
	}

	/// <summary>
	/// One command of the host's input; see the README.
	/// </summary>
	public static void Command (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Everything after the first word, rejoined with single spaces. It is worked out before
		// the empty check, so Min and Max keep Join's start and count in range when there are no
		// words, giving "".
		string rest = string.Join (" ", words, Math.Min (1, words.Length), Math.Max (0, words.Length - 1));
		if (words.Length == 0) {
			return;
		}
		// Two numbers after click are taken as screen pixels. This case is tried before names, so
		// an object whose name is two numbers cannot be clicked by name.
		if (words [0] == "click" && words.Length == 3 && Number (words [1], out float x) && Number (words [2], out float y)) {
			Engine.Click (new Vector2 (x, y));
		} else if (words [0] == "click" && GameObject.Find (rest) != null) {
			Engine.Click (ScreenPoint (GameObject.Find (rest)));
		} else if (words [0] == "wait" && Number (rest, out float seconds)) {
			Engine.Run (seconds);
		} else if (words [0] == "key" && Enum.TryParse (rest, out KeyCode key)) {
			Engine.Key (key);
		} else if (line.Trim () == "look") {
			Engine.Output ("level " + Application.loadedLevelName);
			foreach (GameObject go in Engine.Live ()) {
				Vector2 screen = ScreenPoint (go);
				Engine.Output (string.Format ("{0} {1} screen ({2:0}, {3:0})", go.name, go.transform.position, screen.x, screen.y));
			}
		} else if (words [0] == "look" && GameObject.Find (rest) != null) {
			Look (GameObject.Find (rest));
		} else {
			Engine.Output ("cannot: " + line);
		}
	}

	/// <summary>
	/// With the invariant culture, "0.5" parses whatever the machine's locale.
	/// </summary>
	static bool Number (string text, out float value)
	{
		return float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static Vector2 ScreenPoint (GameObject go)
	{
		// Relies on the object tagged MainCamera, which MainCamera() makes in every scene except
		// the Loader.
		return GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ().WorldToScreenPoint (go.transform.position);
	}

	// The components of one object: public fields of plain types and arrays of them, animator
	// parameters and state, audio playing and volume.
	static void Look (GameObject go)
	{
		Engine.Output (go.name + " " + go.transform.position + (go.tag == "Untagged" ? "" : " tag " + go.tag));
		foreach (Component c in go.components) {
			if (c is Transform) {
				continue;
			}
			string text = "  " + c.GetType ().Name;
			foreach (FieldInfo f in c.GetType ().GetFields ()) {
				Type t = f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType;
				// Shows primitives, enums, strings and UnityEngine structs such as Vector3.
				// Because && binds before ||, references to objects and components are left out.
				if (t.IsPrimitive || t.IsEnum || t == typeof (string) || t.Namespace == "UnityEngine" && t.IsValueType) {
					object value = f.GetValue (c);
					text += " " + f.Name + "=" + (value is Array array ? "[" + string.Join (", ", array.Cast<object> ()) + "]" : value);
				}
			}
			if (c is Animator animator) {
				text += " state=" + animator.GetCurrentAnimatorStateInfo (0).name;
				foreach (var p in animator.parameters) {
					text += " " + p.Key + "=" + p.Value;
				}
				text += " triggers=[" + string.Join (", ", animator.triggers) + "]";
			}
			if (c is AudioSource audio) {
				text += " playing=" + audio.isPlaying;
			}
			Engine.Output (text);
		}
	}

	static GameObject Make (string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null) {
			// The parent is set before the position, so the given position is in world space. A
			// child made at (-7, 4, -1) under a camera at (0, 0, -10) stores local (-7, 4, 9) and
			// then moves with the camera.
			go.transform.parent = parent.transform;
		}
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	static Collider2D Box (GameObject go, float width, float height, bool trigger)
	{
		Collider2D box = go.AddComponent<Collider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
		return box;
	}

	// Adds the script, and its own AudioSource for each empty AudioSource field; empty Animator
	// fields get the given animator, else the object's.
	static Component Wire (GameObject go, Type script, Animator animator = null)
	{
		Component c = go.AddComponent (script);
		foreach (FieldInfo f in script.GetFields ()) {
			if (f.FieldType == typeof (AudioSource) && f.GetValue (c) == null) {
				f.SetValue (c, go.AddComponent<AudioSource> ());
			} else if (f.FieldType == typeof (Animator) && f.GetValue (c) == null) {
				// Every empty Animator field gets the same animator, so Wire adds at most one
				// Animator.
				f.SetValue (c, animator ?? go.GetComponent<Animator> () ?? go.AddComponent<Animator> ());
			}
		}
		return c;
	}

	static void Button<T> (string name, float x, float y, GameObject parent) where T : Component
	{
		// At z -1 a button is nearer the camera than ground at z 0. Engine.Click picks the
		// collider with the smallest z under the point, so the button wins.
		GameObject button = Make (name, x, y, -1, parent);
		Box (button, 2, 1, false);
		button.AddComponent<T> ();
	}

	static GameObject MainCamera ()
	{
		// With orthographicSize 5 on a 1280×720 screen, the view spans 5 × 1280 / 720 ≈ 8.89 units
		// on either side, so screen (640, 360) is the camera's own x and y.
		GameObject camera = Make ("Main Camera", 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<ScreenSizeScr> ();
		return camera;
	}

	// The fader, starting opaque, and the scene's music.
	static void FaderAndMusic ()
	{
		GameObject fader = Make ("ScreenFader", 0, 0, 0);
		fader.AddComponent<GUITexture> ().color = Color.black;
		fader.AddComponent<SceneFadeInOut> ();
		Wire (Make ("Musicplayer", 0, 0, 0), typeof (MusicPlayer));
	}

	// A blank placeholder, named after the field, for each empty GameObject field of the script.
	static void Placeholders (Component script, float y)
	{
		// x is incremented before each use, so the first placeholder stands at x -7.5, the next at
		// -7, and so on.
		float x = -8;
		// DeclaredOnly leaves out inherited fields, such as LandBase's MainCameraScript, which
		// stays null.
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
			if (f.FieldType == typeof (GameObject) && f.GetValue (script) == null && f.Name != "Controller" && f.Name != "PaperPlaneMaster") {
				GameObject part = Make (f.Name, x += 0.5f, y, 2, script.gameObject);
				part.AddComponent<Animator> ();
				// Only names in Shown start active. An inactive placeholder is left out of Live,
				// clicks, physics and Awake until something activates it.
				part.SetActive (Array.IndexOf (Shown, f.Name) >= 0);
				f.SetValue (script, part);
			}
		}
	}

	static void Hub ()
	{
		MainCamera ();
		FaderAndMusic ();
		Button<InGameMenu> ("MenuButton", -7, 4, null);
		GameObject ground = Make ("Ground", 0, -2, 0);
		ground.tag = "HubGround";
		Box (ground, 18, 6, true);
		ground.AddComponent<GroundClick> ();
		GameObject hub = Make ("HubManager", 0, 0, 1);
		// Every field set below is in place before any Awake, because Engine.Load runs the whole
		// builder first and sends Awake only after it returns.
		HubManager manager = hub.AddComponent<HubManager> ();
		Placeholders (manager, 3.5f);
		// Placeholders has just filled these eight fields; all of them are moved to one world
		// point, (0, 3, -1).
		foreach (GameObject sign in new[] { manager.SignDessert, manager.SignBerg, manager.SignGrotta, manager.SignBarmark, manager.SignSnow, manager.SignMineral, manager.SignKalhygge, manager.SignSkog }) {
			sign.transform.position = new Vector3 (0, 3, -1);
			Box (sign, 1.5f, 1.5f, true);
			sign.AddComponent<HubLandStone> ();
		}
		manager.Sign1 = Make ("Sign1", -6, -0.5f, -1, hub).transform;
		manager.Sign2 = Make ("Sign2", -3, 0, -1, hub).transform;
		manager.Sign3 = Make ("Sign3", 0, 0.5f, -1, hub).transform;
		manager.Sign4 = Make ("Sign4", 3, 0, -1, hub).transform;
		manager.Sign5 = Make ("Sign5", 6, -0.5f, -1, hub).transform;
		manager.playerStartPos = Make ("playerStartPos", 0, -3.5f, -5, hub).transform;
	}

	static void Land (string land)
	{
		GameObject camera = MainCamera ();
		FollowPlayer follow = camera.AddComponent<FollowPlayer> ();
		follow.minX = -8;
		follow.maxX = 8;
		FaderAndMusic ();
		// Made as camera children, the menu and hub buttons scroll with the camera.
		Button<InGameMenu> ("MenuButton", -7, 4, camera);
		Button<hubbutton> ("HubButton", 7, 4, camera);
		GameObject ground = Make ("Ground", 0, -2.5f, 0);
		ground.tag = "Ground";
		Box (ground, 40, 10, true);
		// Assembly.GetType gives null when no such type exists, and the land then runs on LandBase
		// itself.
		Type script = typeof (LandBase).Assembly.GetType (land + "Manager") ?? typeof (LandBase);
		if (land == "Berg") {
			GroundClickBerg berg = ground.AddComponent<GroundClickBerg> ();
			// Fields path1 to path26 get points 0.7 apart, from x -8.3 to 9.2. Their y follows i %
			// 4 and changes every two points: -3.5, -1.5, -1.5, -3.5, -3.5, and so on.
			for (int i = 1; i <= 26; i++) {
				typeof (GroundClickBerg).GetField ("path" + i).SetValue (berg, Make ("path" + i, -9 + 0.7f * i, i % 4 < 2 ? -3.5f : -1.5f, 0, ground).transform);
			}
		} else {
			ground.AddComponent<GroundClick> ();
		}
		GameObject manager = Make (land + "Land", 0, 0, 2);
		LandBase landScript = (LandBase)manager.AddComponent (script);
		// These are set after AddComponent but still in time, since BaseAwake reads land and
		// playerStartPos only when Load sends Awake.
		landScript.land = land;
		landScript.playerStartPos = Make ("playerStartPos", -4, -3, -5, manager).transform;
		Placeholders (landScript, 4);
		// The walkable ground: the player stops when it leaves the trigger, and walkers turn back
		// when their AnimCol has left the inner box, so that they still stand on the ground.
		GameObject middle = Make ("Middleground", 0, -2, 1);
		// The trigger spans x -16 to 16 and the solid box -15 to 15, which leaves a one-unit band
		// at each end.
		Box (middle, 32, 5, true);
		Box (middle, 30, 5, false);
		// The space blocker stands at the animals' height, between the others and the king pair.
		FieldInfo blocker = script.GetField ("SpaceBlocker");
		// GetField gives null when the land's script declares no public SpaceBlocker field; where
		// the field exists, Placeholders has already filled it.
		if (blocker != null) {
			GameObject space = (GameObject)blocker.GetValue (landScript);
			space.transform.position = new Vector3 (2, -1, 2);
			Box (space, 1, 1, true);
		}
		foreach (string part in new[] { "SnowAboveMid", "KalhyggeAboveMid" }) {
			GameObject above = GameObject.Find (part);
			if (above != null) {
				above.AddComponent<PolygonCollider2D> ().isTrigger = true;
			}
		}
		GameObject plane = Make ("PaperPlaneParent", 3, 3, 1);
		Wire (plane, typeof (Paperplane));
		Make ("Paperplane", 3, 3, 1, plane).AddComponent<HoldParentPosition> ();
		// At z -6 the lever is nearer the camera than the player (-5), the ground (0) and
		// Middleground (1), so a click on it reaches the lever.
		GameObject lever = Make ("Lever", 4, -2, -6);
		Box (lever, 1, 1.5f, true);
		lever.AddComponent<Lever> ().LandScript = landScript;
		// It has no script. Its name is what PlayerCollisionCheck passes to
		// PlayerMovement.Collision, as with Water and RiverCollider.
		Box (Make ("ReturnHub", -9, -3, 1), 1, 4, true);
		if (land == "Cave" || land == "Dessert") {
			GameObject water = Make ("Water", -1, -3, 1);
			water.tag = "Water";
			Box (water, 2, 3, true);
			water.AddComponent<WaterScript> ();
		}
		if (land == "Cave") {
			Box (Make ("Above Middleground", 0, 1.5f, 1), 6, 2, true);
			Box (Make ("Above Middleground Collider", 7, -3, 1), 1, 3, false);
		}
		if (land == "Kalhygge") {
			Box (Make ("KalhyggeLight", 1, -3, -3), 1, 3, true).gameObject.AddComponent<KalhyggeLightMove> ();
			Box (Make ("RiverCollider", 8, -1, 1), 1, 3, true);
		}
		if (land == "Barmark") {
			Intro (typeof (BarmarkSWScr), "BarmarkSW").AddComponent<Renderer> ();
			Intro (typeof (BarmarkSnowScr), "BarmarkSnow").AddComponent<Renderer> ();
		}
		if (land == "Skog") {
			Intro (typeof (SkogMagnetScr), "SkogMagnet");
			Intro (typeof (SkogMagnetScrStone), "SkogMagnetStone");
		}
		if (land == "Snow") {
			SnowManager snow = (SnowManager)landScript;
			foreach (GameObject seed in new[] { snow.Seed, snow.Seed1, snow.Seed2, snow.Seed3 }) {
				// Each seed is a placeholder that already has an Animator, so Wire hands that same
				// animator to SnowSeedScr. Done is entered once "on" has held for 2 s, which is
				// 100 frames.
				seed.GetComponent<Animator> ().AddState ("Done", "done", a => a.GetBool ("on"), 2);
				Wire (seed, typeof (SnowSeedScr));
			}
		}
	}

	// An intro object: its animation is done after a while.
	static GameObject Intro (Type script, string name)
	{
		GameObject intro = Make (name, -6, 2, 1);
		// The rule always holds, so Done starts after 3 s, which is 150 frames.
		intro.AddComponent<Animator> ().AddState ("Done", "done", a => true, 3);
		Wire (intro, script);
		return intro;
	}

	static GameObject Player ()
	{
		GameObject player = Make ("Player", 0, 0, -5);
		Animator animator = player.AddComponent<Animator> ();
		animator.AddState ("Walk", "walk", a => a.GetBool ("walking"));
		Wire (player, typeof (PlayerMovement));
		player.AddComponent<Rigidbody2D> ();
		Box (player, 0.8f, 1.6f, false);
		Box (Make ("PlayerColCheck", 0, 0, -5, player), 1.2f, 2, true).gameObject.AddComponent<PlayerCollisionCheck> ();
		Box (Make ("PlayerClick", 0, 0, -5, player), 1, 1.6f, true);
		GameObject model = Make ("PlayerModel", 0, 0, -5, player);
		model.AddComponent<Renderer> ();
		// The model has no Animator of its own, so passing the player's animator keeps Wire from
		// adding a second one.
		TextureSwitch textures = (TextureSwitch)Wire (model, typeof (TextureSwitch), animator);
		textures.CavewaterTexture = new Texture2D (1, 1) { name = "CavewaterTexture" };
		textures.DesertwaterTexture = new Texture2D (1, 1) { name = "DesertwaterTexture" };
		textures.normalTexture = new Texture2D (1, 1) { name = "normalTexture" };
		return player;
	}

	static GameObject Animal (string type, string land, float x)
	{
		GameObject animal = Make (type + land, x, -1, -1);
		Animator animator = animal.AddComponent<Animator> ();
		// Rules are tried in order, so End wins over Walk when both hold. Reading "end" through
		// Trigger uses up that trigger when End is entered.
		animator.AddState ("End", "end", a => a.Trigger ("end"));
		animator.AddState ("Walk", "walk", a => a.GetBool ("walking"));
		// Salamander runs the Salamander1 script, and Anteaterkid runs AnteaterKid.
		string script = type == "Salamander" ? "Salamander1" : type == "Anteaterkid" ? "AnteaterKid" : type;
		Wire (animal, typeof (Animal).Assembly.GetType (script));
		animal.AddComponent<Rigidbody2D> ();
		Box (animal, 1, 1, false);
		animal.AddComponent<Renderer> ();
		// Not a trigger: AnimCol hears leaving the Middleground's inner box as a collision.
		Box (Make ("AnimCol", x, -1, -1, animal), 1.2f, 1.2f, false).gameObject.AddComponent<AnimCol> ();
		if (type.EndsWith ("King")) {
			GameObject near = Make ("KingCollider", x, -1, -1, animal);
			Box (near, 3, 2, true);
			// The child has no Animator, so Wire adds one for KingCollider's animator field.
			Wire (near, typeof (KingCollider));
		}
		return animal;
	}
}
