using UnityEngine;

public class SalamanderKing : Animal {

	public bool machineOn;


	/// <summary>
	/// Sets up the salamander king as an interact-only king animal. Each frame its animator's
	/// "snow" flag is made to follow the state of machine 0 from GameStateManager.
	/// </summary>
	void Start () {
		walkAble = false;
		interactAble = true;
		actionAble = false;
		
		isKingAnimal = true;
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
		
		counterStop = 7f;
	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame, so the king's snow animation switches as soon as the machine state
		// changes.
		if(GameStateManager.Instance.GetMachineState(0)) {
			machineOn = true;
		}
		else {
			machineOn = false;
		}
		
		if (machineOn) {
			animator.SetBool("snow", true);
		}
		else if (!machineOn) {
			animator.SetBool("snow", false);
		}
	}
}
