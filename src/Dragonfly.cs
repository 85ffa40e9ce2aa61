/*
 * Every flag is false, so this animal never changes state on its own and taps do nothing.
 */
using UnityEngine;

public class Dragonfly : Animal
{
	void Start()
	{
		walkAble = false;
		actionAble = false;
		interactAble = false;
		isKingAnimal = false;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range (4, 7);
	}
	
}
