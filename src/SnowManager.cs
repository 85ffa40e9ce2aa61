/*
 * Drives the Snow land's scene in the same way as SkogManager. Awake names the land before base
 * setup, and Start finds the shared paper-plane controller, sets the camera bounds and caches the
 * snow collider. Changes maps the inherited own-machine and neighbour-land states onto scene
 * objects, testing the right neighbour first, so a land on both sides follows rightMachineOn.
 * Changes also spawns or removes the Domherre animal, depending on the own machine and on whether
 * the call is an initializing one.
 */
using UnityEngine;

public class SnowManager : LandBase {

	// Changing gameobjects
	public GameObject Snow;
	public GameObject SnowBackdrop;
	public GameObject Water;
	public GameObject LampBD;
	public GameObject Fog;
	public GameObject FogFore;
	public GameObject WaterDrill;
	public GameObject Seed;
	public GameObject Seed1, Seed2, Seed3;
	public GameObject Wind;
	public GameObject Magnet;
	public GameObject Drill;
	public GameObject norrsken;
	public GameObject dunkel;
	public GameObject SnowAboveMid;
	public GameObject SnowAboveMidCollide;

	public PolygonCollider2D SnowPolCol;

	public bool PaperplaneGo = false;
	public Paperplane GoScript;
	public GameObject PaperPlaneMaster;

	void Awake()
	{
		land = "Snow";
		BaseAwake();
	}

	void Start()
	{
		PaperPlaneMaster = GameObject.Find("PaperPlaneParent");
		GoScript = PaperPlaneMaster.GetComponent<Paperplane>();
		PaperplaneGo = GoScript.GoPP;

		MainCameraScript.GetComponent<FollowPlayer>().maxX = 8.5f;
		// The camera x range is [-9.5, 8.5], one unit wider on the left than Skog's.
		MainCameraScript.GetComponent<FollowPlayer>().minX = -9.5f;

		// Cached here because the Barmark branch of Changes toggles it, so Changes relies on Start
		// having run first.
		SnowPolCol = SnowAboveMid.GetComponent<PolygonCollider2D>();
	}


	public override void InitializeAnimals ()
	{
		AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.Monkey, false);
		AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.Pangolin, false);

		if (GameStateManager.Instance.GetKing(0) == "Peacock") {
			AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.PeacockKing, false);
			AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.Peacock, false);
		}
	}

	public override void Changes (bool initializeChanges) {

		
		// Turning the machine on activates all four seeds. Turning it off does not deactivate them
		// but clears their "on" flag, and only while Seed itself is still active; Seed is the only
		// one checked.
		if (machineOn) {

			Seed.SetActive(true);
			Seed1.SetActive(true);
			Seed2.SetActive(true);
			Seed3.SetActive(true);
		}

		else if (Seed.activeSelf) {

			Seed.GetComponent<Animator>().SetBool("on", false);
			Seed1.GetComponent<Animator>().SetBool("on", false);
			Seed2.GetComponent<Animator>().SetBool("on", false);
			Seed3.GetComponent<Animator>().SetBool("on", false);
		}
		
		// The water drill needs Berg and Mineral as the two neighbours, in either order, and
		// changes only when both machines agree. Both on shows it, both off hides it, and a mixed
		// state keeps the previous one.
		if ((leftLand == "Berg" && rightLand == "Mineral") || (leftLand == "Mineral" && rightLand == "Berg")) {

			if (rightMachineOn == leftMachineOn) {

				if (rightMachineOn) {
					
					WaterDrill.SetActive(true);
				}
				
				else {
					
					WaterDrill.SetActive(false);
				}
			}
		}


		if (leftLand == "Dessert" || rightLand == "Dessert") {

			if (rightLand == "Dessert") {
				
				Fog.SetActive(rightMachineOn);
				FogFore.SetActive(rightMachineOn);

				// The wind needs a running Kalhygge on the left and the Dessert machine on (the fog
				// shows). "Wind" is never set back to false in this method.
				if (leftLand == "Kalhygge" && leftMachineOn && rightMachineOn) {

					Fog.GetComponentInChildren<Animator>().SetBool("Wind", true);
				}

				else {

				}
			}
			
			else if (leftLand == "Dessert") {
				
				Fog.SetActive(leftMachineOn);
				FogFore.SetActive(leftMachineOn);
				
				// Likewise, with the Kalhygge on the right in this branch.
				if (rightLand == "Kalhygge" && rightMachineOn && leftMachineOn) {

					Fog.GetComponentInChildren<Animator>().SetBool("Wind", true);
				}
				

				else {

				}
			}

			// END DESSERT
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
		if (leftLand == "Barmark" || rightLand == "Barmark") {

			if (rightLand == "Barmark") {
				
				Snow.SetActive(rightMachineOn);
				SnowBackdrop.SetActive(rightMachineOn);

				// The mid collider object and the polygon collider both come back when the Barmark
				// machine is off and go away when it is on.
				SnowAboveMidCollide.SetActive(!rightMachineOn);
				
				if (rightMachineOn) {
					SnowPolCol.enabled = false;
				}

				else {

					SnowPolCol.enabled = true;
				}
			}
			
			else if (leftLand == "Barmark") {

				SnowAboveMidCollide.SetActive(!leftMachineOn);

				Snow.SetActive(leftMachineOn);
				SnowBackdrop.SetActive(leftMachineOn);
				
				if (leftMachineOn) {
					SnowPolCol.enabled = false;
				}
				
				else {
					
					SnowPolCol.enabled = true;
				}
			}
		}


		// Cave
		if (leftLand == "Cave" || rightLand == "Cave") {

			if (rightLand == "Cave") {
				
				// Turning on the Cave machine hides dunkel and norrsken and shows LampBD; turning
				// it off reverses all three.
				dunkel.SetActive(!rightMachineOn);
				LampBD.SetActive(rightMachineOn);
				norrsken.SetActive(!rightMachineOn);
				

			}
			
			else if (leftLand == "Cave") {

				LampBD.SetActive(leftMachineOn);
				norrsken.SetActive(!leftMachineOn);
				dunkel.SetActive(!leftMachineOn);
			}
		}



		// Skog
		if (leftLand == "Skog"|| rightLand == "Skog") {
			
			if (rightLand == "Skog") {
				
				Magnet.SetActive(rightMachineOn);
			}
			
			else if (leftLand == "Skog") {
				
				Magnet.SetActive(leftMachineOn);
			}
		}

		
		// Kalhygge
		if (rightLand == "Kalhygge" || leftLand == "Kalhygge") {

			if (rightLand == "Kalhygge") {
				
				if (rightMachineOn) {
					
					// This works like SkogManager's flag: once set here, GoPP never returns to
					// false.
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


		// Example: with the machine on, an initialization call spawns Domherre with false and a
		// later call spawns it with true. With the machine off, it is removed only outside
		// initialization, so an initializing call with the machine off leaves it alone.
		if (machineOn) {

			if (initializeChanges) {
			
				AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.Domherre , false);
			}
		
			else {

				AnimalManager.Instance.SpawnSetAnimal(AnimalManager.AnimalType.Domherre, true);
			}
		}

		else if (!initializeChanges) {

			AnimalManager.Instance.RemoveSetAnimal(AnimalManager.AnimalType.Domherre);
		}
	}
}
