/*
 * Runs the "Mineral" land. Awake names the land before BaseAwake, Start clamps the camera and
 * finds the paper plane, and InitializeAnimals spawns its animals. Changes shows or hides scenery
 * from this land's machine and from the machines of the lands on either side, read through
 * leftLand, rightLand and their machine flags. Update switches on SpaceBlocker once, after a
 * KingCollider appears.
 */
using UnityEngine;
	
public class MineralManager : LandBase
{
	public GameObject Lamp;
	public GameObject Snow;
	public GameObject SnowForeground;
	public GameObject Water;
	public GameObject Seed;
	public GameObject SeedForeground;
	public GameObject Drill;
	public GameObject Magnet;
	public GameObject SnowWater;
	public GameObject SeedWater;
	public GameObject Fog;
	public GameObject Crystals;
	public GameObject SpaceBlocker;
	
	public bool PlatypusCheck = true;
	public bool PaperplaneGo;
	public Paperplane GoScript;
	public GameObject PaperPlaneMaster;
	
	void Awake ()
	{
		land = "Mineral";
		BaseAwake ();
	}

	void Start ()
	{
		MainCameraScript.GetComponent<FollowPlayer> ().maxX = 7.6f;
		MainCameraScript.GetComponent<FollowPlayer> ().minX = -8.6f;
		// Needs an object named "PaperPlaneParent" with a Paperplane in the scene; PaperplaneGo
		// starts from its current GoPP.
		PaperPlaneMaster = GameObject.Find ("PaperPlaneParent");
		GoScript = PaperPlaneMaster.GetComponent<Paperplane> ();
		PaperplaneGo = GoScript.GoPP;
	}

	public override void InitializeAnimals ()
	{
		AnimalManager.Instance.SpawnSetAnimal (AnimalManager.AnimalType.Penguin, false);
		AnimalManager.Instance.SpawnSetAnimal (AnimalManager.AnimalType.PenguinKid, false);
		
		AnimalManager.Instance.SpawnSetAnimal (AnimalManager.AnimalType.Hedgehog, false);
		// The platypus pair spawns only when GetKing(0) returns "Platypus".
		if (GameStateManager.Instance.GetKing (0) == "Platypus") {
			AnimalManager.Instance.SpawnSetAnimal  (AnimalManager.AnimalType.PlatypusKing, false);
			AnimalManager.Instance.SpawnSetAnimal  (AnimalManager.AnimalType.Platypus, false);
		}			
	}
	void Update()
	{
		// PlatypusCheck makes this a one-time switch on the first frame an object named
		// "KingCollider" exists.
		if (GameObject.Find ("KingCollider") != null && PlatypusCheck) {
			SpaceBlocker.SetActive(true);
			PlatypusCheck = false;
		}
	}

	/// <summary>
	/// Most neighbour checks test rightLand first, so when both neighbours are the same land, the
	/// right machine decides.
	/// </summary>
	public override void Changes (bool initializeChanges)
	{
		if (machineOn) {
			Crystals.SetActive (true);
			Drill.SetActive (true);
			Crystals.GetComponent<Animator>().SetBool ("on", true);
		} else if (Drill.activeSelf) {
			Crystals.GetComponent<Animator>().SetBool ("on", false);
		}
				
		// PaperplaneGo is only ever set true here, so once a Kalhygge neighbour's machine has run,
		// GoPP stays true after that machine stops.
		if (leftLand == "Kalhygge" || rightLand == "Kalhygge") {
			if (rightLand == "Kalhygge") {
				if (rightMachineOn) 
				{
					PaperplaneGo = true;
				}
				
				if (PaperplaneGo) 
				{
					GoScript.GoPP = true;
				}
				else 
				{
					GoScript.GoPP = false;
				}
			}
			else if (leftLand == "Kalhygge") {
				if (leftMachineOn) 
				{
					PaperplaneGo = true;
				}
				
				if (PaperplaneGo) 
				{
					GoScript.GoPP = true;
				}
				else 
				{
					GoScript.GoPP = false;
				}
			}
		}
		
		if (leftLand == "Cave" || rightLand == "Cave") {
			if (rightLand == "Cave") {
				Lamp.SetActive (rightMachineOn);
			}
			else if (leftLand == "Cave") 
			{
				Lamp.SetActive (leftMachineOn);
			}
		}	
		
		if (leftLand == "Snow" || rightLand == "Snow") {
			if (rightLand == "Snow") {
				Seed.SetActive (rightMachineOn);
				SeedForeground.SetActive(rightMachineOn);
			}
			else if (leftLand == "Snow"){
				Seed.SetActive (leftMachineOn);
				SeedForeground.SetActive(leftMachineOn);
			}
		}
		
		
		if (leftLand == "Dessert" || rightLand == "Dessert") {
			if (rightLand == "Dessert") {
				Fog.SetActive (rightMachineOn);
				// In this branch rightLand is "Dessert", so only a running Kalhygge on the left
				// can start the wind, while the Dessert machine is on (the fog shows).
				if (leftLand == "Kalhygge" && leftMachineOn && rightMachineOn) {
					Fog.GetComponentInChildren<Animator>().SetBool("Wind", true);
				}
				else 
				{
					
				}
			}
			else if (leftLand == "Dessert") {
				Fog.SetActive (leftMachineOn);
				// In this branch leftLand is "Dessert", so only a running Kalhygge on the right
				// can start the wind, while the Dessert machine is on (the fog shows).
				if (rightLand == "Kalhygge" && rightMachineOn && leftMachineOn) {
					Fog.GetComponentInChildren<Animator>().SetBool("Wind", true);
				}
				else{
				}
			}
		}
		
		if (rightLand == "Berg" || leftLand == "Berg") {
			// With Barmark or Snow on the other side, the water follows the Berg machine only when
			// the two machines differ. When both are on or both are off, Water is left as it was,
			// and SnowWater or SeedWater below covers the both-on case.
			if (rightLand == "Berg" && leftLand != "Barmark" && leftLand != "Snow") {
				Water.SetActive (rightMachineOn);
			}	
			else if (rightLand == "Berg" && rightMachineOn != leftMachineOn)
			{
				Water.SetActive (rightMachineOn);
			}
			
			// The left check runs after the right one, so if both neighbours are Berg, the left
			// machine has the last word.
			if (leftLand == "Berg" && rightLand != "Barmark" && rightLand != "Snow") {
				Water.SetActive (leftMachineOn);
			}
			else if (leftLand == "Berg" && rightMachineOn != leftMachineOn)
			{
				Water.SetActive (leftMachineOn);
			}
		}
		
		if (rightLand == "Skog" || leftLand == "Skog") {
			if (rightLand == "Skog") {
				Magnet.SetActive (rightMachineOn);
			}
			else if (leftLand == "Skog"){
				Magnet.SetActive (leftMachineOn);
			}
		}
		
		if (leftLand == "Barmark" || rightLand == "Barmark") {
			if (rightLand == "Barmark") {
				Snow.SetActive (rightMachineOn);
				SnowForeground.SetActive(rightMachineOn);
			}
			else if (leftLand == "Barmark"){
				Snow.SetActive (leftMachineOn);
				SnowForeground.SetActive(leftMachineOn);
			}
		}
		// && binds tighter than ||, so this matches the Berg and Barmark pair in either order;
		// SnowWater shows only with both machines on.
		if (rightLand == "Berg" && leftLand == "Barmark" || rightLand == "Barmark" && leftLand == "Berg" ) {
			if (rightMachineOn == true && leftMachineOn == true) {
				SnowWater.SetActive(true);
			}
			else
				SnowWater.SetActive(false);
		}
		// The same rule applies to Berg and Snow, driving SeedWater.
		if (rightLand == "Berg" && leftLand == "Snow" || rightLand == "Snow" && leftLand == "Berg" ) {
			if (rightMachineOn == true && leftMachineOn == true) {
				SeedWater.SetActive(true);
			}
			else
				SeedWater.SetActive(false);
		}
	}
}
