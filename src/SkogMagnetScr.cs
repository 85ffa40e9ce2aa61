/*
 * Drives the animator's startOn bool from StartDone. StartDone starts as
 * GameStateManager.SkogStarton and latches true once the animator reaches a done-tagged state;
 * nothing is written back.
 */
using UnityEngine;

public class SkogMagnetScr : MonoBehaviour {

	public Animator animator;

	public GameStateManager StartDoneScript;
	public bool StartDone;
	public GameObject PersistentBeing;
	// Use this for initialization
	void Start () {
		// Requires a GameObject named GameStateManager.
		PersistentBeing = GameObject.Find("GameStateManager");
		StartDoneScript = PersistentBeing.GetComponent<GameStateManager>();
		StartDone = StartDoneScript.SkogStarton;
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if( animator.GetCurrentAnimatorStateInfo(0).IsTag("done") == true) 
		{
		
			StartDone = true;
		
		}
	
		if(StartDone == true) {
		
		animator.SetBool(Animator.StringToHash("startOn"),true);
		
		}
		else {
		
		animator.SetBool(Animator.StringToHash("startOn"),false);

		}
		
	}
}
