using UnityEngine;

public class Platypus : Animal {

	/// <summary>
	/// Sets up a platypus that walks and can be interacted with but has no action, starting idle.
	/// </summary>
	void Start () {
		walkAble = true;
		actionAble = false;
		interactAble = true;
		
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range(6, 12);
		speed = Random.Range(2, 4);
		// Integer Random.Range excludes its maximum, so speed is 2 or 3 and r is 0 or 1 for the
		// facing direction.
		int r = Random.Range(0, 2);
		if (r == 0) {
			animator.SetBool("left", true);
			left = true;
		}
		else {
			animator.SetBool("left", false);
			left = false;
		}
		
		
	}
}
