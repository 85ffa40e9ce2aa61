/*
 * Drives the Kalhygge land on top of LandBase. Awake names the land before BaseAwake, Start clamps
 * the camera and finds the paper plane, and InitializeAnimals spawns this land's animals. Changes
 * shows or hides scene objects from this land's machine and from the machines of the lands named
 * leftLand and rightLand. Each neighbour land has its own object here, shown while that
 * neighbour's machine is on, with the right side checked before the left.
 */
using UnityEngine;

public class KalhyggeManager : LandBase{
	public GameObject Seed;
	public GameObject Wind;
	public GameObject Lamp;
	public GameObject Water;
	public GameObject Fog;
	public GameObject Magnet;
	public GameObject Drill;
	public GameObject Snow;
	public GameObject SnowBG;

	public GameObject KalhyggeAboveMid;
	public GameObject KalhyggeAboveMidCollide;
	public GameObject AMTree;
	public PolygonCollider2D KalhyggePolCol;

	public bool PaperplaneGo;

	public bool PPalive;

	public Paperplane GoScript;
	public GameObject PaperPlaneMaster;


	void Awake()
	{
		land = "Kalhygge";
		BaseAwake ();
		
	}
	
	// Use this for initialization
	void Start () {

		// These two values limit the camera's x range for this scene.
		MainCameraScript.GetComponent <FollowPlayer> ().maxX = 9.5f;
		MainCameraScript.GetComponent <FollowPlayer> ().minX = -9f;
		PaperPlaneMaster = GameObject.Find ("PaperPlaneParent");
		GoScript = PaperPlaneMaster.GetComponent<Paperplane>();
		PaperplaneGo = GoScript.GoPP;
		// The polygon collider on KalhyggeAboveMid is cached here for the Barmark toggling in
		// Changes.
		KalhyggePolCol = KalhyggeAboveMid.GetComponent<PolygonCollider2D>();
	}
	
	public override void InitializeAnimals()
	{
		AnimalManager.Instance.SpawnSetAnimal (AnimalManager.AnimalType.Anteater, false);
		AnimalManager.Instance.SpawnSetAnimal (AnimalManager.AnimalType.Anteaterkid, false);
		AnimalManager.Instance.SpawnSetAnimal (AnimalManager.AnimalType.Crocodile, false);

		// GetKing(0) is the kings entry for the current land, so the reindeer pair only appears
		// when that entry is Reindeer.
		if (GameStateManager.Instance.GetKing (0) == "Reindeer") {
			AnimalManager.Instance.SpawnSetAnimal (AnimalManager.AnimalType.ReindeerKing, false);
			AnimalManager.Instance.SpawnSetAnimal (AnimalManager.AnimalType.Reindeer, false);
		}
		
	}

	public override void Changes(bool initializeChanges)
	{

		PPalive = false;

		Wind.SetActive (machineOn);

		// PaperplaneGo picks the branch, but each branch then overwrites it with GoPP as read
		// before the write. Afterwards it holds the plane's previous flag, while GoPP itself
		// equals machineOn.
		if (machineOn) {
			PaperplaneGo = true;
		} else {
			PaperplaneGo = false;
		}

		if (PaperplaneGo) {

			PaperPlaneMaster = GameObject.Find ("PaperPlaneParent");
			GoScript = PaperPlaneMaster.GetComponent<Paperplane>();
			PaperplaneGo = GoScript.GoPP;
			GoScript.GoPP = true;
		} else {
			PaperPlaneMaster = GameObject.Find ("PaperPlaneParent");
			GoScript = PaperPlaneMaster.GetComponent<Paperplane>();
			PaperplaneGo = GoScript.GoPP;
			GoScript.GoPP = false;
		}

		// If both sides name the same land, the right neighbour's machine decides.
		if (rightLand == "Snow" || leftLand == "Snow") {
			if (rightLand == "Snow") {
				Seed.SetActive (rightMachineOn);
			} else if (leftLand == "Snow") {
				Seed.SetActive (leftMachineOn);
			}
		}
		
		if (rightLand == "Cave" || leftLand == "Cave") {
			if (rightLand == "Cave") {
				Lamp.SetActive (rightMachineOn);
			} else if (leftLand == "Cave") {
				Lamp.SetActive (leftMachineOn);
			} 
		}
	
		if (rightLand == "Berg" || leftLand == "Berg") {
			if (rightLand == "Berg") {
				Water.SetActive (rightMachineOn);
			} else if (leftLand == "Berg") {
				Water.SetActive (leftMachineOn);
			}
		}
		
		if (rightLand == "Dessert" || leftLand == "Dessert") {
			if (rightLand == "Dessert") {
				Fog.SetActive (rightMachineOn);
				// This land's machine is the wind; it blows the fog while the fog shows.
				if(rightMachineOn)
				{
					Fog.GetComponentInChildren<Animator>().SetBool(Animator.StringToHash("Wind"), machineOn);
				}
			} else if (leftLand == "Dessert") {
				Fog.SetActive (leftMachineOn);
				if(leftMachineOn)
				{
					Fog.GetComponentInChildren<Animator>().SetBool(Animator.StringToHash("Wind"), machineOn);
				}
			} 
		}
		
		// A running Barmark machine shows snow and hides the tree, the collide object and the
		// polygon collider; when it is off, they are restored.
		if (rightLand == "Barmark" || leftLand == "Barmark") {
			if (rightLand == "Barmark") {		
				Snow.SetActive (rightMachineOn);
				SnowBG.SetActive(rightMachineOn);
				KalhyggeAboveMidCollide.SetActive(!rightMachineOn);
				AMTree.SetActive(!rightMachineOn);
				if(rightMachineOn){
					KalhyggePolCol.enabled = false;
				}
				else{
					KalhyggePolCol.enabled = true;
				}
			} else if (leftLand == "Barmark") {
				Snow.SetActive (leftMachineOn);
				SnowBG.SetActive(leftMachineOn);
				KalhyggeAboveMidCollide.SetActive(!leftMachineOn);
				AMTree.SetActive(!leftMachineOn);
				if(leftMachineOn){
					KalhyggePolCol.enabled = false;
				}
				else{
					KalhyggePolCol.enabled = true;
				}
			} 
		}
		
		if (rightLand == "Mineral" || leftLand == "Mineral") {
			if (rightLand == "Mineral") {
				Drill.SetActive (rightMachineOn);
				// Mineral's drill also removes AMTree, as the snow of a running Barmark on the other
				// side does.
				AMTree.SetActive(!rightMachineOn && !(leftLand == "Barmark" && leftMachineOn));
			} else if (leftLand == "Mineral") {
				Drill.SetActive (leftMachineOn);
				// Example: leftLand Mineral with its machine off and rightLand Barmark on gives
				// true && false, so AMTree stays hidden as the Barmark block set it.
				AMTree.SetActive(!leftMachineOn && !(rightLand == "Barmark" && rightMachineOn));
			}
		}

		if (leftLand == "Skog" || rightLand == "Skog") {
			if (rightLand == "Skog") {
				Magnet.SetActive (rightMachineOn);
				
			} else if (leftLand == "Skog") {
				Magnet.SetActive (leftMachineOn);
			}
		}
	}

}
