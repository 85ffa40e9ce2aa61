/*
 * A tappable animal that never acts or walks, so its decision timer never runs.
 */
using UnityEngine;

public class Barnacle : Animal
{
	void Start()
	{
		interactAble = true;
		actionAble = false;
		walkAble = false;
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range (5, 8);
	}
	
}
