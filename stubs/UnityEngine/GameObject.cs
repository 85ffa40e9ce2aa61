// Stand-in for the Unity engine: GameObject, its components, activation and the scene lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool kept;
		internal bool prefab;

		public string tag = "Untagged";

		public Transform transform { get; }

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			this.components.Add (transform);
			Engine.objects.Add (this);
			foreach (Type type in components) {
				AddComponent (type);
			}
		}

		public bool activeSelf {
			get { return active; }
		}

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Activating wakes the components that were never awake.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			if (value) {
				Engine.Awaken (this);
			}
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default (T);
		}

		/// <summary>
		/// Depth first, this object first; only active objects are searched.
		/// </summary>
		public T GetComponentInChildren<T> ()
		{
			if (!activeInHierarchy) {
				return default (T);
			}
			T found = GetComponent<T> ();
			if (found != null) {
				return found;
			}
			foreach (Transform child in transform.children) {
				found = child.gameObject.GetComponentInChildren<T> ();
				if (found != null) {
					return found;
				}
			}
			return default (T);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			Engine.Awaken (this);
			return c;
		}

		public static GameObject Find (string name)
		{
			return Engine.Live ().Find (go => go.name == name);
		}

		/// <summary>
		/// A tag that no object carries gives null in this stub, unlike Unity, which throws when
		/// the tag is not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Live ().Find (go => go.tag == tag);
		}
	}
}
