using UnityEngine;

public class WolfKing : Animal {

	/// <summary>
	/// Sets up the wolf king, interact-only and flagged as a king animal, with counterStop a whole
	/// number from 5 to 9.
	/// </summary>
	void Start () {
		actionAble = false;
		walkAble = false;
		interactAble = true;
		
		isKingAnimal = true;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range(5, 10);
	}
}
