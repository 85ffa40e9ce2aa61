using UnityEngine;

/// <summary>
/// The paper plane; the land scripts set GoPP when Kalhygge's wind sends it on its way.
/// </summary>
public class Paperplane : MonoBehaviour {

	public Animator animator;
	public bool GoPP;

	void Update () {
		animator.SetBool ("go", GoPP);
	}
}
