/*
 * Fires the given animator trigger at pos and destroys the object once its End state plays.
 */
using UnityEngine;

public class PushObject : MonoBehaviour {

	public Animator animator;
	public float depth = -3;

	public void Initialize(string tag, Vector2 pos) {
		animator.SetTrigger(tag);
		transform.position = pos;
	}

	void Update () {
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("End")) {
			Destroy(gameObject);
		}
	}
}
