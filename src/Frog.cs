/*
 * Acts and can be tapped but never walks, so a Walking draw becomes Action; it decides every 2 to
 * 4 seconds.
 */
using UnityEngine;

public class Frog : Animal
{
	void Start()
	{
		interactAble = true;
		actionAble = true;
		walkAble = false;
		isKingAnimal = false;
		
		counterStop = Random.Range (2f, 4f);
			
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
	}
	
}
