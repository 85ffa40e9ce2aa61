// Stand-in for the Unity engine: the base of every engine object, with Unity's "fake null" (a
// destroyed object equals null and is false), Instantiate and the destroy calls.
namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal readonly int id = ++nextId;
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return Alive (o);
		}

		public override bool Equals (object other)
		{
			return base.Equals (other);
		}

		public override int GetHashCode ()
		{
			return id;
		}

		/// <summary>
		/// Copies a GameObject with its children and components; references inside the copy point
		/// into the copy. The copy is named "NAME(Clone)".
		/// </summary>
		public static Object Instantiate (Object original)
		{
			return Engine.Copy ((GameObject)original);
		}

		/// <summary>
		/// Removes the object at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Engine.destroyQueue.Add (obj);
		}

		public static void DestroyImmediate (Object obj)
		{
			Engine.DestroyNow (obj);
		}

		/// <summary>
		/// Keeps the object, or a component's GameObject, when another level loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}
}
