using UnityEngine;

public class Peacock : Animal {

	/// <summary>
	/// Sets up a peacock that can walk, act and be interacted with, starting idle.
	/// </summary>
	void Start () {
		walkAble = true;
		actionAble = true;
		interactAble = true;
		
		isKingAnimal = false;
		
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range(6, 12);
		speed = Random.Range(2, 4);
		// Random.Range(0, 2) gives 0 or 1, so left or right facing is a coin flip, and the
		// animator's "left" flag matches the field.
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
