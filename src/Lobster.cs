/*
 * A tappable animal that neither walks nor acts, so its 7 to 9 second timer never runs.
 */
using UnityEngine;

public class Lobster : Animal
{
	void Start()
	{
		walkAble = false;
		actionAble = false;
		interactAble = true;
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range (7, 10);
	}
	
}
