using UnityEngine;

public class Reindeer : Animal {

	/// <summary>
	/// Sets up a reindeer that walks, acts and can be interacted with, starting idle.
	/// </summary>
	void Start () {
		actionAble = true;
		walkAble = true;
		interactAble = true;
		
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range(4, 11);
		speed = Random.Range(2, 4);
		// counterStop ranges 4 to 10 and speed 2 or 3; r of 0 or 1 picks the facing direction.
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
