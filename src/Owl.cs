using UnityEngine;

/// <summary>
/// counterStop is set twice, and the second value, the int 8 or 9, replaces the float draw.
/// </summary>
public class Owl : Animal
{
	void Start()
	{
		interactAble = true;
		actionAble = true;
		walkAble = false;
		isKingAnimal = false;

		counterStop = Random.Range (4f, 9f);
			
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = Random.Range (8, 10);
	}
	
}
