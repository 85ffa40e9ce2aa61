using UnityEngine;

/// <summary>
/// Plays the seed's "on" animation, then hides the object once a state tagged "done" is reached.
/// </summary>
public class SnowSeedScr : MonoBehaviour {

	public Animator animator;
	// Use this for initialization
	void Start () {

		animator.SetBool("on", true);
	
	}
	
	// Update is called once per frame
	void Update () {

		// Only animator layer 0 is checked.
		if (animator.GetCurrentAnimatorStateInfo(0).IsTag("done")) {

			gameObject.SetActive(false);
		}
	}
}
