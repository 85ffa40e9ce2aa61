/*
 * Sets up a wolf as an idle, active animal with a random stop counter, speed and facing direction.
 */
using UnityEngine;

public class Wolf : Animal
{
void Start ()
{
	actionAble = true;
	walkAble = true;
	interactAble = true;
	isKingAnimal = false;
	currentState = AnimalManager.State.Idle;
	nextState = currentState;
	// Integer Random.Range excludes its maximum, so counterStop is 4 to 10 and speed is 2 or 3.
	counterStop = Random.Range (4, 11);
	speed = Random.Range (2, 4);
	int temp = Random.Range(0, 2);
	// Keeps the animator's "left" flag and the left field in step.
	if (temp == 0) {
		animator.SetBool (Animator.StringToHash ("left"), true);
		left = true;
	} else {
		animator.SetBool (Animator.StringToHash ("left"), false);
		left = false;
	}
}
}
