using UnityEngine;

public class Crab : Animal
{
	void Start()
	{
		walkAble = true;
		actionAble = false;
		interactAble = true;
		isKingAnimal = false;

		currentState = AnimalManager.State.Idle;
		nextState = currentState;

		// Checks every 3 to 6 seconds; Action is replaced by Idle, and it starts facing left or
		// right.
		counterStop = Random.Range (3, 7);
		speed = Random.Range (2, 4);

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
