using UnityEngine;

public class ReturnToMenuButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Needs a scene named MainMenu in the build settings.
	/// </summary>
	void OnMouseDown()
		{
		
		Application.LoadLevel("MainMenu");
		
		}
}
