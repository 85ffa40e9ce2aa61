using UnityEngine;

public class Salamander1 : Animal {

	/// <summary>
	/// Sets up an interact-only salamander with counterStop always 4.
	/// </summary>
	void Start () {
		walkAble = false;
		interactAble = true;
		actionAble = false;
		
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range(4, 5);
		// The animator's "snow" flag is chosen once, from the land current at start.
		if (GameStateManager.Instance.GetCurrentLand(0) == "Snow") {
			animator.SetBool("snow", true);
		}
		else {
			animator.SetBool("snow", false);
		}
		
	}
}
