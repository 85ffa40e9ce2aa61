/*
 * Clicking this object sets the persistent ForeverScr's EnterGame flag to true and loads the
 * MainMenu scene, where GameStateManager destroys itself.
 */
using UnityEngine;

public class InGameMenu : MonoBehaviour {
	public ForeverScr EternalScript;
	public GameObject Controller;

	public bool GameReset;

	// Use this for initialization
	void Start () 
	{
		Controller = GameObject.Find ("Controller");
		EternalScript = Controller.GetComponent<ForeverScr> ();
		GameReset = EternalScript.EnterGame;
	}
	void OnMouseDown()
	{
		GameReset = true;
		EternalScript.EnterGame = true;
		Application.LoadLevel ("MainMenu");
	}
}
