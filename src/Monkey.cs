using UnityEngine;

public class Monkey : Animal
{
	void Start()
	{
		walkAble = true;
		actionAble = true;
		interactAble = true;
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range (7, 13);
		// Checks every 7 to 12 seconds; the speed is 2 or 3 and it starts facing left or right.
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
