/*
 * Keeps one persistent menu-music object across scenes: later copies destroy themselves in Awake,
 * and the music fades toward zero in the Starting scene and returns to full volume when scene 2
 * loads.
 */
using UnityEngine;

public class ForeverScr : MonoBehaviour {
	public bool SoundOff;

	public AudioSource MenuMusic;

	public static ForeverScr Instance;

	public bool EnterGame = true;
	public float fadeSpeed = 0.5f;

	void Awake () {
		// A value of -1 stops the screen from sleeping.
		Screen.sleepTimeout = -1;
		EnterGame = true;
		if (Instance) {
			DestroyImmediate (gameObject);
		} else {
			DontDestroyOnLoad (gameObject);
			Instance = this;
		}
	}
	void Start () {
		if(!SoundOff){
			MenuMusic.Play();
		}
	}

	void OnLevelWasLoaded(int level){
		if (level == 2) {
			MenuMusic.volume = 1;
		}
	}

	void Update(){
		if (Application.loadedLevelName == "Starting") {
			MenuMusic.volume = Mathf.Lerp (MenuMusic.volume, 0, Time.deltaTime * fadeSpeed);
		}
	}
}
