/*
 * A tappable animal that neither walks nor acts; the int range 4 to 5 always gives 4.
 */
using UnityEngine;

public class Crocodile : Animal
{
	void Start()
	{
		walkAble = false;
		interactAble = true;
		actionAble = false;
		isKingAnimal = false;

		currentState = AnimalManager.State.Idle;
		nextState = currentState;

		counterStop = Random.Range (4, 5);
	}
	
}
