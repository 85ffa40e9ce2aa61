// Stand-in for the Unity engine: an Animator with bool, int and trigger parameters and no clips.
// In place of an animator controller the host gives it state rules: the first rule whose
// condition has held long enough is the current state, else an untagged "Idle". Entering a state
// uses up the triggers its condition read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal readonly string name;
		internal readonly string tag;

		internal AnimatorStateInfo (string name, string tag)
		{
			this.name = name;
			this.tag = tag;
		}

		public bool IsName (string name)
		{
			return this.name == name;
		}

		public bool IsTag (string tag)
		{
			return this.tag == tag;
		}
	}

	public class Animator : Behaviour
	{
		internal class State
		{
			public string name;
			public string tag;
			public Func<Animator, bool> when;
			public float hold;
		}

		static readonly Dictionary<int, string> hashes = new Dictionary<int, string> ();

		internal List<State> states = new List<State> ();
		internal Dictionary<string, object> parameters = new Dictionary<string, object> ();
		internal HashSet<string> triggers = new HashSet<string> ();
		Dictionary<State, float> held = new Dictionary<State, float> ();
		List<string> read = new List<string> ();
		State current;

		public static int StringToHash (string name)
		{
			int hash = 0;
			foreach (char c in name) {
				hash = hash * 31 + c;
			}
			hashes [hash] = name;
			return hash;
		}

		public void SetBool (string name, bool value)
		{
			parameters [name] = value;
		}

		public void SetBool (int id, bool value)
		{
			SetBool (hashes [id], value);
		}

		public bool GetBool (string name)
		{
			return parameters.TryGetValue (name, out object value) && value is bool b && b;
		}

		public void SetInteger (string name, int value)
		{
			parameters [name] = value;
		}

		public void SetTrigger (string name)
		{
			triggers.Add (name);
		}

		public void SetTrigger (int id)
		{
			SetTrigger (hashes [id]);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return current == null ? new AnimatorStateInfo ("Idle", "") : new AnimatorStateInfo (current.name, current.tag);
		}

		internal void AddState (string name, string tag, Func<Animator, bool> when, float hold = 0)
		{
			states.Add (new State { name = name, tag = tag, when = when, hold = hold });
		}

		/// <summary>
		/// For a state rule: whether the trigger is set; entering the state uses it up.
		/// </summary>
		internal bool Trigger (string name)
		{
			read.Add (name);
			return triggers.Contains (name);
		}

		internal void Tick (float deltaTime)
		{
			State next = null;
			List<string> used = null;
			foreach (State s in states) {
				read.Clear ();
				bool holds = s.when (this);
				held.TryGetValue (s, out float time);
				if (holds) {
					held [s] = time += deltaTime;
				} else {
					held.Remove (s);
				}
				if (next == null && holds && time >= s.hold) {
					next = s;
					used = new List<string> (read);
				}
			}
			if (next != null && next != current) {
				triggers.ExceptWith (used);
			}
			current = next;
		}

		internal override void Cloned ()
		{
			states = new List<State> (states);
			parameters = new Dictionary<string, object> (parameters);
			triggers = new HashSet<string> (triggers);
			held = new Dictionary<State, float> ();
			read = new List<string> ();
			current = null;
		}
	}
}
