using UnityEngine;

public class PeacockKing : Animal {

	
	/// <summary>
	/// Sets up the peacock king, which is interact-only and flagged as a king animal, with
	/// counterStop 8 or 9.
	/// </summary>
	void Start () {
		walkAble = false;
		actionAble = false;
		interactAble = true;
		
		isKingAnimal = true;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range(8, 10);
	}
}
