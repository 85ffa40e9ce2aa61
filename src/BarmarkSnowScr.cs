/*
 * Plays this object's "starton" animation from a local StartDone flag, seeded from
 * GameStateManager.BarmarkStarton. Reaching the "done" tag sets the flag, raises the shared value
 * and forces the material white. Reaching "gone" deactivates the object but leaves the shared
 * value as it is.
 */
using UnityEngine;

public class BarmarkSnowScr : MonoBehaviour {

public Animator animator;
public GameStateManager StartDoneScript;
public bool StartDone;
public GameObject PersistentBeing;
public float AlphaDecider;

	// Use this for initialization
	void Start () {
		PersistentBeing = GameObject.Find("GameStateManager");
		
		StartDoneScript = PersistentBeing.GetComponent<GameStateManager>();
		StartDone = StartDoneScript.BarmarkStarton;
	}
	
	// Update is called once per frame
	void Update () {
		if(animator.GetCurrentAnimatorStateInfo(0).IsTag("done")) {
			StartDone = true;
			// The material color is set to white each frame the "done" state is active.
			GetComponent<Renderer>().material.color = Color.white;
		}
		
		
		if(StartDone){
			animator.SetBool("starton", true);
			StartDoneScript.BarmarkStarton = true;
		}
		else{
			animator.SetBool("starton", false);
		}
		
		// Checked after the flags are written, so a "done" frame's settings apply before a "gone"
		// state deactivates the object.
		if(animator.GetCurrentAnimatorStateInfo(0).IsTag("gone")) {
			StartDone = false;
			gameObject.SetActive (false);
		}
		
	
	}
}
