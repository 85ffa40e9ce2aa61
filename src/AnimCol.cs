/*
 * Forwards a child collider's contacts to the parent Animal and steers it. Trigger entries other
 * than "Middleground" go to Animal.Collision with enter true, and every trigger or collision exit
 * goes with enter false. Entries also set the shared snow flag and reverse the parent's facing on
 * the player check, the lever and the lever collider.
 */
using UnityEngine;

public class AnimCol : MonoBehaviour 
{
	/// <summary>
	/// Static, so one value is shared by every instance; it tells whether the trigger most recently
	/// entered by any of them was tagged Snow.
	/// </summary>
	public static bool snow;
	void Start () 
	{
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.name != "Middleground") {
			transform.parent.GetComponent<Animal> ().Collision (col.name, true);
		}
		if (col.tag == "Snow") {
			snow = true;
		}
		else if (col.tag != "Snow") {
			snow = false;
		}
		
		// The player check reverses the animal except on "Berg" land. The facing is read from the
		// Animator and written to Animal.left and the Animator, then written again from left with
		// the same value.
		if (col.name == "PlayerColCheck" && GameStateManager.Instance.GetCurrentLand (0) != "Berg") {
			if (transform.parent.GetComponent<Animator> ().GetBool("left")) {
				transform.parent.GetComponent<Animal>().left = false;
				transform.parent.GetComponent<Animator> ().SetBool("left", false);
			}
			else {
				transform.parent.GetComponent<Animal>().left = true;
				transform.parent.GetComponent<Animator> ().SetBool("left", true);
			}
			transform.parent.GetComponent<Animator> ().SetBool ("left", transform.parent.GetComponent<Animal>().left);
		}
		// Lever hits reverse the facing like the player check, on any land, and also set walking
		// so the animal moves off.
		if (col.name == "LeverCol") {
			if (transform.parent.GetComponent<Animator> ().GetBool("left")) {
				transform.parent.GetComponent<Animal>().left = false;
				transform.parent.GetComponent<Animator> ().SetBool("left", false);
				transform.parent.GetComponent<Animator> ().SetBool("walking", true);
			}
			else {
				transform.parent.GetComponent<Animal>().left = true;
				transform.parent.GetComponent<Animator> ().SetBool("left", true);
				transform.parent.GetComponent<Animator> ().SetBool("walking", true);
			}
			transform.parent.GetComponent<Animator> ().SetBool ("left", transform.parent.GetComponent<Animal>().left);
		}
		if (col.name == "Lever") {
			if (transform.parent.GetComponent<Animator> ().GetBool("left")) {
				transform.parent.GetComponent<Animal>().left = false;
				transform.parent.GetComponent<Animator> ().SetBool("left", false);
				transform.parent.GetComponent<Animator> ().SetBool("walking", true);
			}
		else {
				transform.parent.GetComponent<Animal>().left = true;
				transform.parent.GetComponent<Animator> ().SetBool("left", true);
				transform.parent.GetComponent<Animator> ().SetBool("walking", true);
			}
			transform.parent.GetComponent<Animator> ().SetBool ("left", transform.parent.GetComponent<Animal>().left);
		}
	}
	
	void OnCollisionExit2D (Collision2D col)
	{
		transform.parent.GetComponent<Animal> ().Collision (col.collider.name, false);
	}

	void OnTriggerExit2D (Collider2D col)
	{
		transform.parent.GetComponent<Animal> ().Collision (col.name, false);
	}
}
