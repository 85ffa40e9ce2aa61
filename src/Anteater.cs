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
		
		// Random.Range(0, 1) with ints always returns 0, so it always starts facing left.
		int randomint = Random.Range (0, 1);
		if (randomint == 0) {
			animator.SetBool ("left", true);
			left = true;
		} else {
			animator.SetBool ("left", false);
			left = false;
		}
		
	}
	
}
