using UnityEngine;

public class AnteaterKid : Animal
{
	void Start()
	{
		walkAble = true;
		actionAble = true;
		interactAble = true;
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		// Integer range, so 7 to 12 seconds; the speed is 2 or 3 and the start is facing left
		// or right.
		counterStop = Random.Range (7, 13);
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
