using UnityEngine;

public class Turtle : Animal {

	/// <summary>
	/// Sets up a turtle that walks, acts and can be interacted with, starting idle.
	/// </summary>
	void Start () {
		walkAble = true;
		actionAble = true;
		interactAble = true;
		
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range(7, 13);
		// Random.Range(2, 3) on ints always gives speed 2; counterStop is 7 to 12, and r of 0 or 1
		// picks the facing direction.
		speed = Random.Range(2, 3);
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
