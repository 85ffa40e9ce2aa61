/*
 * A king animal: taps start a conversation or the player interaction, and its timer never runs.
 */
using UnityEngine;

public class LynxKing : Animal
{
	void Start()
	{
		interactAble = true;
		walkAble = false;
		actionAble = false;
		isKingAnimal = true;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = 7f;
	}
	
}
