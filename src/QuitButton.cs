using UnityEngine;

public class QuitButton : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Application.Quit does nothing in the editor.
	/// </summary>
	void OnMouseDown()
		{
		
		Application.Quit();
		
		}
}
