/*
 * Sets up a pangolin that can only idle and be interacted with; Random.Range(4, 8) on ints gives
 * counterStop 4 to 7.
 */
using UnityEngine;

public class Pangolin : Animal {

	void Start () {
		actionAble = false;
		interactAble = true;
		walkAble = false;
		
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range(4, 8);
	}
}
