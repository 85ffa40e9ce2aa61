using UnityEngine;

public class Puffin : Animal {

	void Start () {
		
		// Sets up a puffin, interact-only; Random.Range(4, 5) on ints always yields 4.
		walkAble = false;
		interactAble = true;
		actionAble = false;
		
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range(4, 5);
	}
}
