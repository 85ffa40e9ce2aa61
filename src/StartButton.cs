using UnityEngine;

public class StartButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs a collider on this object to receive the click.
	/// </summary>
	void OnMouseDown () {

		// Loads the "Starting" scene, which runs StartManager.
		Application.LoadLevel("Starting");

	}
}
