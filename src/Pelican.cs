using UnityEngine;

public class Pelican : Animal {

	
	/// <summary>
	/// Sets up a pelican that idles and can be interacted with; counterStop is a whole number from
	/// 5 to 8.
	/// </summary>
	void Start () {
		interactAble = true;
		actionAble = false;
		walkAble = false;
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		
		counterStop = Random.Range(5, 9);
	}
}
