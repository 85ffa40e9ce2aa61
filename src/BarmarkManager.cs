/*
 * Runs the Barmark land. It sets the camera's horizontal limits, spawns the land's animals and,
 * through Changes, shows or hides effect objects. Those effects depend on this land's machine
 * (machineOn) and on the neighbouring lands and their machines (leftLand, rightLand,
 * leftMachineOn, rightMachineOn) from LandBase. Single-neighbour effects are applied first. Pair
 * and combination effects follow, and because they run later they can override earlier settings,
 * such as Lamp. Update turns SpaceBlocker on once after an object named "KingCollider" appears.
 */
using UnityEngine;

public class BarmarkManager : LandBase {
	
	public GameObject Lamp;
	public GameObject Snow;
	public GameObject SnowMD;
	public GameObject TrippleSnow;
	public GameObject Water;
	public GameObject WaterBack;
	public GameObject SeedFog;
	public GameObject SeedFogBack;
	public GameObject Seed;
	public GameObject Drill;
	public GameObject Magnet;
	public GameObject DrillWater;
	public GameObject Fog;
	public GameObject WindSnow;
	public GameObject SnowWater;
	public GameObject MagnetLamp;
	public GameObject SpaceBlocker;
	public bool PaperplaneGo;
	public Paperplane GoScript;
	public GameObject PaperPlaneMaster;
	/// <summary>
	/// Starts true and is cleared after the first activation of SpaceBlocker, so Update does it
	/// only once.
	/// </summary>
	public bool SalamanderCheck = true;

	
	/// <summary>
	/// The land name is set before BaseAwake runs.
	/// </summary>
	void Awake () {
		land = "Barmark";
		BaseAwake();
	}
	// Use this for initialization
	void Start () {
		// Limits how far FollowPlayer may move the camera along x in this land.
		MainCameraScript.GetComponent<FollowPlayer>().maxX = 9.5f;
        MainCameraScript.GetComponent<FollowPlayer>().minX = -9f;
		PaperPlaneMaster = GameObject.Find("PaperPlaneParent");
		GoScript = PaperPlaneMaster.GetComponent<Paperplane>();
		// Starts from the paper plane's current GoPP value; Changes below only ever sets
		// PaperplaneGo to true, so once on it keeps GoPP on.
		PaperplaneGo = GoScript.GoPP;
		
	}
	/// <summary>
	/// Meercats, scout meercats and kiwi birds always spawn; the salamander king and salamanders
	/// are added only when the current king is "Salamander".
	/// </summary>
	public override void InitializeAnimals() {
		AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.Meercat, false);
		AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.ScoutMeercat, false);
		AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.KiwiBird, false);
		if (GameStateManager.Instance.GetKing(0) == "Salamander") {
			AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.SalamanderKing, false);
			AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.Salamander, false);
		}
	}

	void Update () {
		// GameObject.Find runs every frame until the king collider exists.
		if(GameObject.Find ("KingCollider") != null && SalamanderCheck) {
			SpaceBlocker.SetActive(true);
			SalamanderCheck = false;
		}					  
	}

	public override void Changes(bool initializeChanges) {

	






		// Turning the machine on activates all three snow objects. Turning it off only sets the
		// animators' "on" to false and leaves the objects active.
		if(machineOn) {
			Snow.SetActive(true);
			SnowMD.SetActive(true);
			TrippleSnow.SetActive(true);
			SnowMD.GetComponent<Animator>().SetBool("on", true);
			TrippleSnow.GetComponent<Animator>().SetBool("on", true);

		}
		else if(Snow.activeSelf) {

			SnowMD.GetComponent<Animator>().SetBool("on", false);
			TrippleSnow.GetComponent<Animator>().SetBool("on", false);


		}
		// Passes the machine state to the player's "snow" animator flag when a player instance
		// exists.
		if(GameObject.Find ("Player(Clone)")) {
			GameObject.Find ("Player(Clone)").GetComponent<PlayerMovement>().animator.SetBool("snow", machineOn);
		}
		//Lamp
		if (rightLand == "Cave" || leftLand == "Cave") {
			if(rightLand == "Cave") {
				Lamp.SetActive(rightMachineOn);
			}
			else if(leftLand == "Cave") {
				Lamp.SetActive(leftMachineOn);
			}
		}
		//Magnet
		if (rightLand == "Skog" || leftLand == "Skog") {
			if(rightLand == "Skog") {
				Magnet.SetActive(rightMachineOn);
				
			}
			else if(leftLand == "Skog") {
				Magnet.SetActive(leftMachineOn);
				
			}
		}
		
		//DrillMachine
		if(rightLand == "Mineral" || leftLand == "Mineral") {
			if(rightLand == "Mineral") {
				Drill.SetActive(rightMachineOn);
			}
			else if(leftLand == "Mineral") {
				Drill.SetActive(leftMachineOn);
			}
		}
		
		// A running Kalhygge machine sets the latch PaperplaneGo, which then forces GoScript.GoPP
		// on even after that machine stops.
		if(rightLand == "Kalhygge" || leftLand == "Kalhygge") {
			if(rightLand == "Kalhygge") {
				if(rightMachineOn) {
					PaperplaneGo = true;
				}
				if(PaperplaneGo) {
					GoScript.GoPP = true;
				}
				else{
					GoScript.GoPP = false;
				}
			}
			
			else if(leftLand == "Kalhygge") {
				if(leftMachineOn) {
					PaperplaneGo = true;
				}
				if(PaperplaneGo) {
					GoScript.GoPP = true;
				}
				else{
					GoScript.GoPP = false;
				}
			}
		}
		
		//WaterMachine
		if(rightLand == "Berg" || leftLand == "Berg") {
			if(rightLand == "Berg") {
				Water.SetActive(rightMachineOn);
				WaterBack.SetActive(rightMachineOn);
			}
			else if(leftLand == "Berg") {
				Water.SetActive(leftMachineOn);
				WaterBack.SetActive(leftMachineOn);
			}
			
		}
		
		
		
		
		//Combos
		if(rightLand == "Kalhygge" || leftLand == "Kalhygge") {
			
			
			// WindSnow needs both the Kalhygge neighbour's machine and this land's machine; either
			// one off hides it.
			if (rightLand == "Kalhygge") {
				if(rightMachineOn && machineOn) {
					WindSnow.SetActive(true);
				}
				else{
					WindSnow.SetActive(false);
				}
			}
			else if (leftLand == "Kalhygge") {
				if(leftMachineOn && machineOn) {
					WindSnow.SetActive(true);
				}
				else{
					WindSnow.SetActive(false);
				}
			}
		}
		if(rightLand == "Berg" || leftLand == "Berg") {
			// Snow plus water: a Berg neighbour with its machine on and this machine on activates
			// SnowWater and turns on the animators of SnowWater and SnowMD.
			if(rightLand == "Berg" && rightMachineOn && machineOn) {
				SnowWater.SetActive(true);
				SnowMD.GetComponent<Animator>().SetBool("on", true);
				SnowWater.GetComponent<Animator>().SetBool("on", true);
				
			}
			else if (leftLand == "Berg" && leftMachineOn && machineOn) {
				SnowWater.SetActive(true);
				SnowMD.GetComponent<Animator>().SetBool("on", true);
				SnowWater.GetComponent<Animator>().SetBool("on", true);
			}
			// By C# precedence this reads (rightLand is "Berg" and its machine is off) or this
			// machine is off. So with machineOn false the first branch is always taken, and
			// SnowWater's animator is switched off only if it is active.
			if(rightLand == "Berg" && !rightMachineOn || !machineOn) {
				if(SnowWater.activeSelf == true) {
					SnowWater.GetComponent<Animator>().SetBool("on", false);
				} 
			}
			else if (leftLand == "Berg" && !leftMachineOn || !machineOn) {
				if(SnowWater.activeSelf == true) {
					SnowWater.GetComponent<Animator>().SetBool("on", false);
				} 
			}
		}
		
		//Snows and dessert combos ahoy!
		
		if(rightLand == "Dessert" && leftLand == "Snow" || rightLand == "Snow" && leftLand == "Dessert" ) {
			if(rightMachineOn && leftMachineOn) {
				SeedFog.SetActive(true);
				SeedFogBack.SetActive(true);
			}
			else {
				SeedFog.SetActive(false);
				SeedFogBack.SetActive(false);
			}
		}
		if(rightLand == "Berg" && leftLand == "Mineral" || rightLand == "Mineral" && leftLand == "Berg" ) {
			if(rightMachineOn && leftMachineOn) {
				
				DrillWater.SetActive(true);
			}
			else {
				DrillWater.SetActive(false);
			}
		}
		
		// With both Cave and Skog machines on, MagnetLamp replaces the plain Lamp. Otherwise Lamp
		// again follows the Cave side's machine.
		if(rightLand == "Cave" && leftLand == "Skog" || rightLand == "Skog" && leftLand == "Cave" ) {
			if(rightMachineOn && leftMachineOn) {
				MagnetLamp.SetActive(true);
				Lamp.SetActive(false);
			}
			else {
				MagnetLamp.SetActive(false);
				if(rightLand == "Cave") {
					Lamp.SetActive(rightMachineOn);
				}
				else if(leftLand == "Cave") {
					Lamp.SetActive(leftMachineOn);
				}
				
			}
		}
		
		// Seed follows the Snow neighbour's machine. When the other side is Dessert, it is set
		// only if the two machines differ, so with both on Seed keeps its earlier state while
		// SeedFog shows.
		if(leftLand == "Snow" || rightLand == "Snow") {
			if(rightLand == "Snow" && leftLand != "Dessert") {
				Seed.SetActive(rightMachineOn);
			}
			
			else if(rightLand == "Snow" && rightMachineOn != leftMachineOn) {
				Seed.SetActive(rightMachineOn);
			}
			if(leftLand == "Snow" && rightLand != "Dessert") {
				Seed.SetActive(leftMachineOn);
			}
			else if(leftLand == "Snow" && rightMachineOn != leftMachineOn) {
				Seed.SetActive(leftMachineOn);
			}
		}
		// Runs after the Cave and Skog combination, so Magnet still follows its own machine even
		// while MagnetLamp is on.
		if(leftLand == "Skog" || rightLand == "Skog") {
			if(leftLand == "Skog") {
				Magnet.SetActive(leftMachineOn);
			}
			
			else if(rightLand == "Skog") {
				Magnet.SetActive(rightMachineOn);
			}
		}
		// Fog follows the Dessert neighbour's machine. A running Kalhygge on the other side sets
		// "Wind" true, and nothing here sets it back to false. The right-side branch looks up the
		// Animator among Fog's children; the left-side branch looks on Fog itself.
		if(leftLand == "Dessert" || rightLand == "Dessert") {
			if(rightLand == "Dessert") {
				Fog.SetActive(rightMachineOn);
				if(leftLand == "Kalhygge" && leftMachineOn && rightMachineOn) {
					Fog.GetComponentInChildren<Animator>().SetBool("Wind", true);
				}
			}
			
			else if(leftLand == "Dessert") {
				Fog.SetActive(leftMachineOn);
				if(rightLand == "Kalhygge" && rightMachineOn && leftMachineOn) {
					Fog.GetComponent<Animator>().SetBool("Wind", true);
				}
				
			}
		}
		
	}
}
