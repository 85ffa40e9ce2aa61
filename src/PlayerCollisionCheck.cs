using UnityEngine;

/// <summary>
/// Trigger relay on the player's child collider; passes what it touches on to the parent's
/// PlayerMovement and plays the salute that PlayerMovement asks for.
/// </summary>
public class PlayerCollisionCheck : MonoBehaviour {

	public bool salutemotion;

	void OnTriggerEnter2D (Collider2D col) {
		transform.parent.GetComponent<PlayerMovement> ().Collision (col.name, true);
	}

	void OnTriggerExit2D (Collider2D col) {
		transform.parent.GetComponent<PlayerMovement> ().Collision (col.name, false);
	}

	void Update () {
		if (salutemotion) {
			transform.parent.GetComponent<PlayerMovement> ().animator.SetTrigger ("salute");
			salutemotion = false;
		}
	}
}
