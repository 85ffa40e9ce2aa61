using UnityEngine;

public class Polarbear : Animal {

	/// <summary>
	/// Sets up a polar bear that only idles and can be interacted with; counterStop is a whole
	/// number from 4 to 7.
	/// </summary>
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
