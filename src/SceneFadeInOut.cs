/*
 * Fades a full-screen GUITexture to clear when the scene starts and toward grey when a caller asks
 * the scene to end. Each EndScene or EndSceneHub call applies one Lerp step, so callers must
 * repeat it every frame. With fadeSpeed 2 at 60 fps, each step closes about 3.3 percent of the
 * remaining gap, which never reaches zero, hence the alpha thresholds.
 */
using UnityEngine;

public class SceneFadeInOut : MonoBehaviour {
	
	public AudioSource CaveSandFS;
	public AudioSource DesertSandFS;
	public AudioSource ForestFS;
	public AudioSource KalhyggeFS;
	public AudioSource DirtFS;
	public AudioSource SnowFS;

	public float fadeSpeed = 2f;	
	private bool sceneStarting = true;
	
	void Awake ()
	{
		GetComponent<GUITexture>().pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
	}
	
	void Update ()
	{
		if(sceneStarting)
			StartScene();
	}
	
	void FadeToClear () {
		GetComponent<GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.clear, fadeSpeed * Time.deltaTime);
	}

    void FadeToBlack () {
        GetComponent<GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.grey, fadeSpeed * Time.deltaTime);
	}
	
	
	void StartScene () {

		FadeToClear();
		
		// Below alpha 0.05 the texture snaps to clear and is disabled, and clearing sceneStarting
		// stops further calls.
		if (GetComponent<GUITexture>().color.a <= 0.05f)
		{
			GetComponent<GUITexture>().color = Color.clear;
			GetComponent<GUITexture>().enabled = false;
			sceneStarting = false;
		}
	}
	
	
	public void EndScene () {
		
		GameObject Musicplayer;
		Musicplayer = GameObject.Find("Musicplayer");
		Musicplayer.GetComponent<MusicPlayer>().FadeOutMusic();
		
		GetComponent<GUITexture>().enabled = true;
		FadeToBlack();
		
		
		if (GetComponent<GUITexture>().color.a >= 0.85f) {
			
			GameStateManager.Instance.LoadLand("hub");

		}
	}
	
	public void EndSceneHub () {
		GameObject Musicplayer;
		Musicplayer = GameObject.Find("Musicplayer");
		Musicplayer.GetComponent<MusicPlayer>().FadeOutMusic();
		
		GetComponent<GUITexture>().enabled = true;
		FadeToBlack();
		// HubManager is told the fade is done once alpha reaches 0.9.
		if (GetComponent<GUITexture>().color.a >= 0.9f) {
			
			GameObject HubMan;
			HubMan = GameObject.Find("HubManager");
			
			HubMan.GetComponent<HubManager>().FadeDone = true;
		}
	}
}
