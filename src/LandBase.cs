using UnityEngine;

/// <summary>
/// Base of the land scripts: reads this land's machine and its neighbours' lands and machines,
/// places the player and, once the land's own Start has run, spawns the animals and sets the
/// scenery. A land with no script of its own uses it as it is, with land set in the scene.
/// </summary>
public class LandBase : MonoBehaviour {

	public string land;
	public bool machineOn;
	public bool leftMachineOn;
	public bool rightMachineOn;
	public string leftLand;
	public string rightLand;

	public GameObject MainCameraScript;
	//start position of the player
	public Transform playerStartPos;

	bool landStarted;

	void Awake () {
		BaseAwake ();
	}

	// Subclasses set land in their own Awake before calling this.
	protected void BaseAwake () {
		machineOn = GameStateManager.Instance.GetMachineState (land);
		leftLand = GameStateManager.Instance.GetCurrentLand (-1);
		rightLand = GameStateManager.Instance.GetCurrentLand (1);
		leftMachineOn = GameStateManager.Instance.GetMachineState (-1);
		rightMachineOn = GameStateManager.Instance.GetMachineState (1);
		MainCameraScript = GameObject.Find ("Main Camera");
		Object playerObj = Resources.Load (GameStateManager.Instance.playerObj);
		GameObject newPlayer = (GameObject)Instantiate (playerObj);
		newPlayer.transform.position = playerStartPos.position;
	}

	// Runs once, on the first frame after the land's own Start.
	void LateUpdate () {
		if (!landStarted) {
			landStarted = true;
			InitializeAnimals ();
			Changes (true);
		}
	}

	public virtual void InitializeAnimals () {
	}

	public virtual void Changes (bool initializeChanges) {
	}
}
