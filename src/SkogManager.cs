/*
 * Drives the Skog land's scene. Awake names the land, then Start narrows the camera's horizontal
 * range and picks up the shared paper-plane controller. InitializeAnimals spawns the land's
 * animals, and Changes matches scene objects to the inherited own-machine flag and to the names
 * and machine flags of the left and right neighbour lands. Each neighbour land name toggles its
 * own group of objects, and when both neighbours are the same land the right-hand side wins. The
 * paper-plane flag only ever switches on and is shared through the Paperplane component.
 */
using UnityEngine;

public class SkogManager : LandBase {

	// Changing gameobjects
	public GameObject Snow;
	public GameObject SnowBack;
	public GameObject SnowFore;
	public GameObject Water;
	public GameObject Lamp;
	public GameObject Fog;
	public GameObject Seed;
	public GameObject SeedFore;
	public GameObject Magnet;
	public GameObject Drill;
	public GameObject ForestBird1;
	public GameObject BirdCage;
	public GameObject ForestBird2;
	public GameObject BirdCage2;
	public GameObject Stone1;
	public GameObject Stone2;

	public bool PaperplaneGo = false;
	public Paperplane GoScript;
	public GameObject PaperPlaneMaster;

	void Awake()
	{
		// land is assigned before BaseAwake, so the name is already set when the base setup runs.
		land = "Skog";
		BaseAwake();
	}

	// Use this for initialization
	void Start () {
		// Camera follow is clamped to x in [-8.5, 8.5] for this land.
		MainCameraScript.GetComponent<FollowPlayer>().maxX = 8.5f;
		MainCameraScript.GetComponent<FollowPlayer>().minX = -8.5f;

		PaperPlaneMaster = GameObject.Find("PaperPlaneParent");
		GoScript = PaperPlaneMaster.GetComponent<Paperplane>();
		// Seeds the local flag from the controller's current state, so a plane already launched
		// stays launched here.
		PaperplaneGo = GoScript.GoPP;

	}
	/// <summary>
	/// The Lynx king and its Lynx only appear when the first king slot holds "Lynx", the king
	/// StartManager assigns to Skog.
	/// </summary>
	public override void InitializeAnimals ()
	{
		AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.Polarbear, false);

		AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.Sloth, false);

		if (GameStateManager.Instance.GetKing(0) == "Lynx") {

			AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.LynxKing, false);
			AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.Lynx, false);
		}

	}

	/// <summary>
	/// The own-machine block sets every flag both ways, so repeated calls give the same result. The
	/// neighbour blocks only touch their objects when that land is adjacent; otherwise those
	/// objects keep their previous state.
	/// </summary>
	public override void Changes (bool initializeChanges) {

		
		// Forest 
		if (machineOn) {

			Magnet.SetActive(true);
			
			ForestBird1.GetComponent<Animator>().SetBool("FlyAway", true);

			ForestBird2.GetComponent<Animator>().SetBool("FlyAway", true);

			BirdCage.GetComponent<Animator>().SetBool("Open", true);

			BirdCage2.GetComponent<Animator>().SetBool("Open", true);

			Stone1.GetComponent<Animator>().SetBool("rise", true);

			Stone2.GetComponent<Animator>().SetBool("rise", true);

		}
		
		else {

			Magnet.SetActive(false);
			
			ForestBird1.GetComponent<Animator>().SetBool("FlyAway", false);

			ForestBird2.GetComponent<Animator>().SetBool("FlyAway", false);

			BirdCage.GetComponent<Animator>().SetBool("Open", false);

			BirdCage2.GetComponent<Animator>().SetBool("Open", false);

			Stone1.GetComponent<Animator>().SetBool("rise", false);

			Stone2.GetComponent<Animator>().SetBool("rise", false);
		}
		
		//Kalhygge
		if (leftLand == "Kalhygge" || rightLand == "Kalhygge") {

			// The right side is checked first: with Kalhygge on both sides, only rightMachineOn is
			// read.
			if (rightLand == "Kalhygge") {

				if (rightMachineOn) {

					// PaperplaneGo is only ever set to true here, so once any adjacent Kalhygge
					// machine has been on, GoPP stays true even after it turns off. GoScript comes
					// from Start, so this branch needs Start to have run.
					PaperplaneGo = true;
				}

				if (PaperplaneGo) {

					GoScript.GoPP = true;
				}

				else {

					GoScript.GoPP = false;
				}

			}
			
			else if (leftLand == "Kalhygge") {
				
				if (leftMachineOn) {
					
					PaperplaneGo = true;
				}
				
				if (PaperplaneGo) {
					
					GoScript.GoPP = true;
				}
				
				else {
					
					GoScript.GoPP = false;
				}


			}
		}
		
		// Cave
		if (leftLand == "Cave" || rightLand == "Cave") {

			// Example: left "Cave" off and right "Cave" on gives an active Lamp, since the right
			// branch wins.
			if (rightLand == "Cave") {
				
				Lamp.SetActive(rightMachineOn);
			}
			
			else if (leftLand == "Cave") {
				
				Lamp.SetActive(leftMachineOn);
			}

		}
		
		// Mineral
		// DRILL
		if (leftLand == "Mineral" || rightLand == "Mineral") {
			
			if (rightLand == "Mineral") {

				Drill.SetActive(rightMachineOn);
			}
			
			else if (leftLand == "Mineral") {
				
				Drill.SetActive(leftMachineOn);
			}
		}

		// Dessert
		// Fog
		if (leftLand == "Dessert" || rightLand == "Dessert") {
			
			if (rightLand == "Dessert") {
				
				Fog.SetActive(rightMachineOn);

				// The wind needs a running Kalhygge on the left and the Dessert machine on (the fog
				// shows), and "Wind" is never cleared.
				if (leftLand == "Kalhygge" && leftMachineOn && rightMachineOn) {

					Fog.GetComponentInChildren<Animator>().SetBool("Wind", true);
				}

				else {

				}
			}
			
			else if (leftLand == "Dessert") {
				
				Fog.SetActive(leftMachineOn);

				// Likewise, with the Kalhygge on the right in this branch.
				if (rightLand == "Kalhygge" && rightMachineOn && leftMachineOn) {

					Fog.GetComponentInChildren<Animator>().SetBool("Wind", true);
				}

				else {

				}
			}
			// END DESSERT
		}
		
		
		// Snow
		// SEED
		if (leftLand == "Snow" || rightLand == "Snow") {
			
			if (rightLand == "Snow") {
				
				Seed.SetActive(rightMachineOn);
				SeedFore.SetActive(rightMachineOn);
			}
			
			else if (leftLand == "Snow") {
				
				Seed.SetActive(leftMachineOn);
				SeedFore.SetActive(leftMachineOn);
			}
		}
		

		// Bog
		// WATER
		if (leftLand == "Berg" || rightLand == "Berg") {
			
			if (rightLand == "Berg") {
				
				Water.SetActive(rightMachineOn);
			}
			
			else if (leftLand == "Berg") {
				
				Water.SetActive(leftMachineOn);
			}
		}
		
		// Barmark
		// SNOW
		if (leftLand == "Barmark" || rightLand == "Barmark") {
			
			// All three snow layers follow the same machine flag together.
			if (rightLand == "Barmark") {
				
				Snow.SetActive(rightMachineOn);
				SnowFore.SetActive(rightMachineOn);
				SnowBack.SetActive(rightMachineOn);
			}
			
			else if (leftLand == "Barmark") {
				
				Snow.SetActive(leftMachineOn);
				SnowFore.SetActive(leftMachineOn);
				SnowBack.SetActive(leftMachineOn);
			}
		}
	}
}
