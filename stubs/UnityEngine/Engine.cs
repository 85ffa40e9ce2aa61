// Stand-in for the Unity engine; this class is not Unity API. It is the part that the host program
// and the tests drive: the scenes in build order and their builders, the prefabs, the frame loop
// (0.02 s a frame) with its messages and physics step, clicks and keys.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static readonly List<KeyValuePair<string, GameObject>> prefabs = new List<KeyValuePair<string, GameObject>> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static int pendingLevel = -1;
		static int loading;
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>
		/// Receives each level load, the quit and each error a script throws.
		/// </summary>
		public static Action<string> Output = text => { };
		public static readonly List<string> errors = new List<string> ();

		public static bool quit { get; internal set; }

		/// <summary>
		/// Ends the current run: every object is destroyed and the build is emptied.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ()) {
				DestroyNow (go);
			}
			foreach (KeyValuePair<string, GameObject> p in prefabs) {
				DestroyNow (p.Value);
			}
			scenes.Clear ();
			prefabs.Clear ();
			destroyQueue.Clear ();
			contacts.Clear ();
			errors.Clear ();
			pendingLevel = -1;
			quit = false;
			Input.held.Clear ();
			Input.mousePosition = Vector3.zero;
			AudioListener.pause = false;
			Screen.width = 1280;
			Screen.height = 720;
			Application.loadedLevelName = "";
			Application.dataPath = "";
		}

		public static void AddScene (string name, Action build)
		{
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		/// <summary>
		/// Builds a prefab for Resources: it is not in the scene and gets no messages.
		/// </summary>
		public static void AddPrefab (string path, Func<GameObject> build)
		{
			loading++;
			try {
				GameObject go = build ();
				Prefab (go);
				prefabs.Add (new KeyValuePair<string, GameObject> (path, go));
			} finally {
				loading--;
			}
		}

		static void Prefab (GameObject go)
		{
			go.prefab = true;
			objects.Remove (go);
			foreach (Transform child in go.transform.children) {
				Prefab (child.gameObject);
			}
		}

		/// <summary>
		/// Loads level 0.
		/// </summary>
		public static void Start ()
		{
			Load (0);
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / step) && !quit; i++) {
				Frame ();
			}
		}

		public static void Frame ()
		{
			if (quit) {
				return;
			}
			foreach (MonoBehaviour b in Components<MonoBehaviour> ()) {
				if (!b.started && b.enabled) {
					b.started = true;
					Call (b, "Start");
				}
			}
			Broadcast ("FixedUpdate", true);
			Physics ();
			Broadcast ("Update", true);
			foreach (Animator a in Components<Animator> ()) {
				if (a.enabled) {
					a.Tick (step);
				}
			}
			Broadcast ("LateUpdate", true);
			foreach (Object o in destroyQueue.ToArray ()) {
				DestroyNow (o);
			}
			destroyQueue.Clear ();
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				Load (level);
			}
		}

		/// <summary>
		/// A click at a screen point: the main camera turns it into a world point, the collider
		/// under it nearest the camera gets OnMouseDown, and one frame runs.
		/// </summary>
		public static void Click (Vector2 screenPoint)
		{
			Input.mousePosition = screenPoint;
			GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
			if (camera != null) {
				Vector2 point = camera.GetComponent<Camera> ().ScreenToWorldPoint (Input.mousePosition);
				Collider2D hit = null;
				foreach (Collider2D c in Components<Collider2D> ()) {
					if (c.enabled && c.OverlapPoint (point) && (hit == null || c.transform.position.z < hit.transform.position.z)) {
						hit = c;
					}
				}
				if (hit != null) {
					Send (hit.gameObject, "OnMouseDown");
				}
			}
			Frame ();
		}

		/// <summary>
		/// Holds the key down for one frame.
		/// </summary>
		public static void Key (KeyCode key)
		{
			Input.held.Add (key);
			Frame ();
			Input.held.Remove (key);
		}

		internal static void Log (string text)
		{
			Output (text);
		}

		/// <summary>
		/// Active scene objects, in the order they were made.
		/// </summary>
		internal static List<GameObject> Live ()
		{
			return objects.FindAll (go => go.activeInHierarchy);
		}

		internal static List<T> Components<T> ()
		{
			List<T> found = new List<T> ();
			foreach (GameObject go in Live ()) {
				foreach (Component c in go.components) {
					if (c is T t) {
						found.Add (t);
					}
				}
			}
			return found;
		}

		static void Load (int level)
		{
			foreach (GameObject go in objects.ToArray ()) {
				if (go.transform.parent == null && !go.kept) {
					DestroyNow (go);
				}
			}
			Application.loadedLevelName = scenes [level].Key;
			Log ("loaded " + scenes [level].Key);
			loading++;
			try {
				scenes [level].Value ();
			} finally {
				loading--;
			}
			foreach (GameObject go in Live ()) {
				Awaken (go);
			}
			Broadcast ("OnLevelWasLoaded", false, level);
		}

		/// <summary>
		/// Awake for the components of an active object (and its children) that never had it.
		/// </summary>
		internal static void Awaken (GameObject go)
		{
			if (loading > 0 || go.prefab || !go.activeInHierarchy) {
				return;
			}
			foreach (Component c in go.components.ToArray ()) {
				if (c is MonoBehaviour b && !b.awoken) {
					b.awoken = true;
					Call (b, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				Awaken (child.gameObject);
			}
		}

		/// <summary>
		/// Lifecycle messages go only to enabled scripts whose Start has run.
		/// </summary>
		internal static void Broadcast (string message, bool lifecycle, params object[] args)
		{
			foreach (MonoBehaviour b in Components<MonoBehaviour> ()) {
				if (!lifecycle || (b.started && b.enabled)) {
					Call (b, message, args);
				}
			}
		}

		static void Send (GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToArray ()) {
				if (c is MonoBehaviour b) {
					Call (b, message, args);
				}
			}
		}

		/// <summary>
		/// Finds the message by name as Unity does: the most derived declaration wins, private ones
		/// and those of a base class included. What a script throws is reported, and the run goes on.
		/// </summary>
		static void Call (MonoBehaviour b, string message, params object[] args)
		{
			if (!b || !b.gameObject.activeInHierarchy) {
				return;
			}
			if (!messages.TryGetValue ((b.GetType (), message), out MethodInfo method)) {
				for (Type t = b.GetType (); method == null && t != typeof (MonoBehaviour); t = t.BaseType) {
					method = Array.Find (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == message);
				}
				messages [(b.GetType (), message)] = method;
			}
			if (method == null) {
				return;
			}
			try {
				method.Invoke (b, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				string error = "error: " + b.GetType ().Name + "." + message + " on " + b.name + ": " + e.InnerException;
				errors.Add (error);
				Log (error);
			}
		}

		/// <summary>
		/// Colliders meet when their boxes overlap, one of them has a body and the bodies differ.
		/// Both objects get trigger messages when either collider is a trigger, else collision ones.
		/// </summary>
		static void Physics ()
		{
			List<Collider2D> colliders = Components<Collider2D> ().FindAll (c => c.enabled);
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					Rigidbody2D bodyA = a.body, bodyB = b.body;
					if (bodyA != bodyB && a.Overlaps (b)) {
						now.Add (a.id < b.id ? (a, b) : (b, a));
					}
				}
			}
			foreach ((Collider2D, Collider2D) pair in now) {
				Contact (pair, contacts.Contains (pair) ? "Stay" : "Enter");
			}
			foreach ((Collider2D, Collider2D) pair in contacts) {
				if (!now.Contains (pair)) {
					Contact (pair, "Exit");
				}
			}
			contacts = now;
		}

		static void Contact ((Collider2D a, Collider2D b) pair, string phase)
		{
			if (pair.a.isTrigger || pair.b.isTrigger) {
				Send (pair.a.gameObject, "OnTrigger" + phase + "2D", pair.b);
				Send (pair.b.gameObject, "OnTrigger" + phase + "2D", pair.a);
			} else {
				Send (pair.a.gameObject, "OnCollision" + phase + "2D", new Collision2D (pair.b));
				Send (pair.b.gameObject, "OnCollision" + phase + "2D", new Collision2D (pair.a));
			}
		}

		internal static GameObject Copy (GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy;
			loading++;
			try {
				copy = CopyTree (original, null, map);
			} finally {
				loading--;
			}
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component c && !(c is Transform)) {
					CopyFields (c, (Component)pair.Value, map);
				}
			}
			copy.name = original.name + "(Clone)";
			Awaken (copy);
			return copy;
		}

		static GameObject CopyTree (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject (original.name);
			go.tag = original.tag;
			go.active = original.active;
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.rotation = original.transform.rotation;
			map [original] = go;
			map [original.transform] = go.transform;
			foreach (Component c in original.components) {
				if (!(c is Transform)) {
					map [c] = go.AddComponent (c.GetType ());
				}
			}
			foreach (Transform child in original.transform.children) {
				CopyTree (child.gameObject, go.transform, map);
			}
			return go;
		}

		static void CopyFields (Component original, Component copy, Dictionary<Object, Object> map)
		{
			for (Type t = original.GetType (); t != typeof (Component); t = t.BaseType) {
				if (t == typeof (MonoBehaviour)) {
					continue;
				}
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					f.SetValue (copy, Map (f.GetValue (original), map));
				}
			}
			copy.Cloned ();
		}

		/// <summary>
		/// A reference into the original, alone or in an array, becomes the same part of the copy.
		/// </summary>
		static object Map (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue (o, out Object part)) {
				return part;
			}
			if (value is Object[] array) {
				Array copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++) {
					copy.SetValue (Map (copy.GetValue (i), map), i);
				}
				return copy;
			}
			return value;
		}

		internal static void DestroyNow (Object obj)
		{
			if (!obj) {
				return;
			}
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray ()) {
					DestroyNow (child.gameObject);
				}
				if (go.transform.parent != null) {
					go.transform.parent.children.Remove (go.transform);
				}
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
				go.destroyed = true;
				objects.Remove (go);
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
		}
	}
}
