/*
 * Like SkogMagnetScr, but StartDone follows the done tag every frame instead of latching. While it
 * holds, SkogStarton on GameStateManager is set true, so objects that start later read it.
 */
using UnityEngine;

public class SkogMagnetScrStone : MonoBehaviour {

	public Animator animator;

	public GameStateManager StartDoneScript;
	public bool StartDone;
	public GameObject PersistentBeing;
	// Use this for initialization
	void Start () {
		PersistentBeing = GameObject.Find("GameStateManager");
		StartDoneScript = PersistentBeing.GetComponent<GameStateManager>();
		StartDone = StartDoneScript.SkogStarton;
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
		// On the first frame this overwrites the value read in Start.
		if( animator.GetCurrentAnimatorStateInfo(0).IsTag("done") == true) 
		{
		
			StartDone = true;
		
		}
		else {
		StartDone = false;
		}
	
		if(StartDone == true) {
		
		animator.SetBool(Animator.StringToHash("startOn"),true);
		StartDoneScript.SkogStarton = true;
		
		}
		else {
		
		animator.SetBool(Animator.StringToHash("startOn"),false);

		}
		
	}
}
