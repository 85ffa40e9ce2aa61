using UnityEngine;

public class WarthogKing : Animal {

	/// <summary>
	/// Sets up the warthog king: interact-only, a king animal, fixed counterStop of 7.
	/// </summary>
	void Start () {
		interactAble = true;
		walkAble = false;
		actionAble = false;
		isKingAnimal = true;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = 7f;
	}
}
