using UnityEngine;

public class Shellfish : Animal {

	/// <summary>
	/// Sets up a shellfish, interact-only and starting idle, with counterStop a whole number from 3
	/// to 5.
	/// </summary>
	void Start () {
		interactAble = true;
		walkAble = false;
		actionAble = false;
		
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range(3, 6);
	}

}
