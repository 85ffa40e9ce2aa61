using UnityEngine;

public class Pelican2 : Animal {

	
	/// <summary>
	/// Sets up the second pelican, interact-only and starting idle, with counterStop a whole number
	/// from 5 to 9.
	/// </summary>
	void Start () {
		walkAble = false;
		interactAble = true;
		actionAble = false;
		
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range(5, 10);
	}
}
