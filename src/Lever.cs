using UnityEngine;

/// <summary>
/// The land's lever: a click switches the land's machine, keeps the new state in the game state,
/// sends the player to pull the lever and lets the land script change the scenery.
/// </summary>
public class Lever : MonoBehaviour {

	public LandBase LandScript;

	void OnMouseDown () {
		LandScript.machineOn = !LandScript.machineOn;
		GameStateManager.Instance.SetMachineState (GameStateManager.Instance.GetCurrentLandNumber (), LandScript.machineOn);
		GameObject.Find ("Player(Clone)").GetComponent<PlayerMovement> ().SetLever (LandScript.machineOn, !LandScript.machineOn, transform.position);
		LandScript.Changes (false);
	}
}
