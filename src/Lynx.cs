using UnityEngine;

public class Lynx : Animal
{
	void Start()
	{
		actionAble = true;
		walkAble = true;
		interactAble = true;
		isKingAnimal = false;

		currentState = AnimalManager.State.Idle;
		nextState = currentState;

		counterStop = Random.Range (4, 11);
		// Checks every 4 to 10 seconds; the speed is 2 or 3 and it starts facing left or right.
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
