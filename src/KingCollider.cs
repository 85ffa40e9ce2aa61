using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Trigger on a king animal's child: tells the king whether the player is near, and plays the
/// king's speech bubble about the machines it likes.
/// </summary>
public class KingCollider : MonoBehaviour {

	public Animator animator; //the speech bubble

	void OnTriggerEnter2D (Collider2D col) {
		if (col.name == "PlayerColCheck") {
			transform.parent.GetComponent<Animal> ().playerNear = true;
		}
	}

	void OnTriggerExit2D (Collider2D col) {
		if (col.name == "PlayerColCheck") {
			transform.parent.GetComponent<Animal> ().playerNear = false;
		}
	}

	// One bool per liked machine, named after its land and true while that machine is on.
	public void PlayConversation () {
		List<int> likes = GameStateManager.Instance.GetKingsLikeMachines (GameStateManager.Instance.GetKing (0));
		for (int i = 0; i < likes.Count; i++) {
			string likedLand = GameStateManager.Instance.GetLandByNumber (likes [i]);
			animator.SetBool (likedLand, GameStateManager.Instance.GetMachineState (likedLand));
		}
		animator.SetTrigger ("talk");
	}
}
