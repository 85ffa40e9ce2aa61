/*
 * A tappable animal that never acts or walks, so its decision timer never runs.
 */
using UnityEngine;

public class AntlerFish : Animal
{
	void Start()
	{
		actionAble = false;
		walkAble = false;
		interactAble = true;
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range (4, 7);
	}
	
}
