// Stand-in for the Unity engine: Application, Resources, Time, Input, Screen and AudioListener.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath { get; internal set; }

		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Loads the named level of the build at the end of the frame; an unknown name changes
		/// nothing.
		/// </summary>
		public static void LoadLevel (string name)
		{
			int index = Engine.scenes.FindIndex (s => s.Key == name);
			if (index >= 0) {
				Engine.pendingLevel = index;
			}
		}

		/// <summary>
		/// Sends OnApplicationQuit and ends the run.
		/// </summary>
		public static void Quit ()
		{
			if (!Engine.quit) {
				Engine.Broadcast ("OnApplicationQuit", false);
				Engine.quit = true;
				Engine.Log ("quit");
			}
		}
	}

	/// <summary>
	/// Loads the prefabs the host registered by their path.
	/// </summary>
	public static class Resources
	{
		public static Object Load (string path)
		{
			return Engine.prefabs.Find (p => p.Key == path).Value;
		}

		/// <summary>
		/// Every prefab directly in the folder; empty when there are none.
		/// </summary>
		public static Object[] LoadAll (string path)
		{
			string folder = path.TrimEnd ('/') + "/";
			List<Object> found = new List<Object> ();
			foreach (KeyValuePair<string, GameObject> p in Engine.prefabs) {
				if (p.Key.StartsWith (folder) && p.Key.IndexOf ('/', folder.Length) < 0) {
					found.Add (p.Value);
				}
			}
			return found.ToArray ();
		}
	}

	public static class Time
	{
		public static float deltaTime {
			get { return Engine.step; }
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; }

		public static int height { get; internal set; }

		public static int sleepTimeout { get; set; }
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}
}
