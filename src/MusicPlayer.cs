using UnityEngine;

/// <summary>
/// Plays the scene's music; SceneFadeInOut fades it out while the screen fades to black.
/// </summary>
public class MusicPlayer : MonoBehaviour {

	public AudioSource Music;
	public float fadeSpeed = 0.5f;

	void Start () {
		Music.Play ();
	}

	// Called every frame of the fade; each call eases the volume toward zero, as ForeverScr does.
	public void FadeOutMusic () {
		Music.volume = Mathf.Lerp (Music.volume, 0, Time.deltaTime * fadeSpeed);
	}
}
