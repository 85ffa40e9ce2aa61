using UnityEngine;

public class KiwiBird : Animal
{
	void Start()
	{
		walkAble = true;
		actionAble = false;
		interactAble = true;
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;

		// Checks every 4 to 9 seconds; Action is replaced by Idle, and it starts facing left or
		// right.
		counterStop = Random.Range (4, 10);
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
