// Stand-in for the Unity engine: AudioSource, Renderer, Material, Texture2D and GUITexture keep
// their state (playing, volume, textures, colour); nothing is heard or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Texture2D : Object
	{
		public Texture2D (int width, int height)
		{
		}
	}

	public class Material : Object
	{
		internal Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D> ();

		public Color color = Color.white;

		public void SetTexture (string name, Texture2D value)
		{
			textures [name] = value;
		}
	}

	public class Renderer : Component
	{
		Material ownMaterial;

		public string sortingLayerName = "Default";

		public Material material {
			get { return ownMaterial ?? (ownMaterial = new Material ()); }
			set { ownMaterial = value; }
		}

		internal override void Cloned ()
		{
			ownMaterial = null;
		}
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}
}
