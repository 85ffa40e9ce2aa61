/*
 * Keeps this object's "startOn" animator flag in step with GameStateManager.BarmarkStarton.
 * Reaching an animator state tagged "done" raises the shared flag. Reaching one tagged "gone"
 * clears it and deactivates the object.
 */
using UnityEngine;

public class BarmarkSWScr : MonoBehaviour {

public Animator animator;
public GameStateManager StartDoneScript;
public bool StartDone;
public GameObject PersistentBeing;

	// Use this for initialization
	void Start () {
	PersistentBeing = GameObject.Find("GameStateManager");

	StartDoneScript = PersistentBeing.GetComponent<GameStateManager>();
	// Copies the shared flag so a start already finished elsewhere is not replayed.
	StartDone = StartDoneScript.BarmarkStarton;
	}
	
	// Update is called once per frame
	void Update () {
		if(animator.GetCurrentAnimatorStateInfo(0).IsTag("done")) {
			StartDone = true;
		}
		// Deactivating does not stop the rest of this Update, which then sets "startOn" false from
		// the cleared flag.
		if(animator.GetCurrentAnimatorStateInfo(0).IsTag("gone")) {
			StartDone = false;
			StartDoneScript.BarmarkStarton = false;
			gameObject.SetActive (false);
		}
		if(StartDone) {
			StartDoneScript.BarmarkStarton = true;
		}
		if(StartDoneScript.BarmarkStarton) {
			animator.SetBool("startOn", true);
		}
		else {
			animator.SetBool("startOn", false);
		}
	
	}
}
