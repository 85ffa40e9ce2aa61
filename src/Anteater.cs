using UnityEngine;

public class Anteater : Animal
{
	void Start()
	{
		walkAble = true;
		actionAble = true;
		interactAble = true;
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		// Integer range, so 4 to 10 seconds between state checks and a speed of 2 or 3.
		counterStop = Random.Range (4, 11);
		speed = Random.Range (2, 4);
		
		// Random.Range(0, 2) with ints gives 0 or 1, so it starts facing left or right.
		int randomint = Random.Range (0, 2);
		if (randomint == 0) {
			animator.SetBool ("left", true);
			left = true;
		} else {
			animator.SetBool ("left", false);
			left = false;
		}
		
	}
	
}
