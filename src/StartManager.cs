using UnityEngine;
using System.Collections.Generic;

public class StartManager : MonoBehaviour {

	private int countdown;
	private float counter;

	private int KN1;
	private int KN2;

	// Use this for initialization
	void Start ()
	{
		// Select randomly between the different lands, 5 in total,
		// and choose which will be kings first.
		// Needs to insert the Kings into the GameStateManager.
		
		// Step 1. Get all possible levels and store them in an array.
		List<string> allLevels = new List<string>();

		
		allLevels.Add("Cave");
		allLevels.Add("Snow");
		allLevels.Add("Berg");
		allLevels.Add("Barmark");
		allLevels.Add("Dessert");
		allLevels.Add("Kalhygge");
		allLevels.Add("Skog");
		allLevels.Add("Mineral");

		// Step 2. Select 5 random ones from those and store them in another array.
		// These will be used for this playthrough.
		string[] lands = new string[5];

		// Removing each pick from the list prevents duplicates; five of the eight names are used.
		for (int i = 0; i < 5; i++) {

			var index = Random.Range(0, allLevels.Count);

			lands[i] = allLevels[index];

			allLevels.RemoveAt(index);
		}

		// Step 3. Select 2 at random that the kings will be in (should be different)
		KN1 = Random.Range(0, lands.GetLength(0));
		// Rerolls until the two king indices differ; there are five slots, so this ends.
		KN2 = Random.Range(0, lands.GetLength(0));
		
		while (KN1 == KN2) {
			
			KN2 = Random.Range(0, lands.GetLength(0));
		}


		// Step 4. Apply the different kings to those levels.
		string[] kings = new string[5];
		// The loop runs twice, first with KN1 and then with KN2; all other kings entries stay
		// null.
		int j = KN1;
		for (int i = 0; i < 2; i++) {

			switch (lands[j]) {

			case "Barmark": kings[j] = "Salamander";
				break;
			case "Snow": kings[j] = "Peacock";
				break;
			case "Berg": kings[j] = "Warthog";
				break;
			case "Cave": kings[j] = "Wolf";
				break;
			case "Dessert" : kings[j] = "Turtle";
				break;
			case "Kalhygge" : kings[j] = "Reindeer";
				break;
			case "Mineral" : kings[j] = "Platypus";
				break;
			case "Skog" : kings[j] = "Lynx";
				break;
			default:
				break;
			}

			// Switch to the second king
			j = KN2;
		}

		// Step 5. Put all of these things into the GameStateManager.
		// Lands !
		// Kings !
		// Starting points for the lands !
		int sp = Random.Range(0,1);

		GameStateManager.Instance.SetStartStates(kings, lands, sp);

		// counter falls by 8 per second, so each tick of 5 takes about 0.625 s; 10 ticks take
		// about 6.25 s before the hub loads.
		countdown = 10;
		counter = 5.0f;

	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// Compute time elapsed.
		counter -= Time.deltaTime * 8;

		if (counter < 0.0f) {
			counter = 5.0f;
			countdown--;
		}

		// Once the countdown runs out this runs on every later fixed step until the scene changes.
		if (countdown <= 0) {

			// Keep me between scenes!
			DontDestroyOnLoad(GameStateManager.Instance);
			
			GameStateManager.Instance.LoadLand("hub");
		}
	}
}
