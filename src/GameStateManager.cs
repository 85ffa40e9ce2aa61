/*
 * Holds the run's shared state for scene scripts through a lazily created singleton: the land
 * order, two kings and the machine indices each likes, per-land machine flags, the player prefab
 * path and a grid of flower slots. SetStartStates must run first, since it creates the like lists,
 * machineStates and the flower grid that the other methods index. LoadLand records the current
 * land number before loading a scene, and the offset getters read relative to that number,
 * wrapping past either end. The object destroys itself when MainMenu loads, so the next access
 * builds an empty one.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameStateManager : MonoBehaviour {
	private static GameStateManager instance;

	public enum GameState
	{	
		Start, Hub, Snow, Barmark, Dessert, Kalhygge, Cave, Berg, Mineral, Skog, End
	};

	public GameState currentState;

	public bool[] machineStates;

	//to place correctly in the worldMap scene
	public string[] kings;
	public string[] lands;
	public int currentLandNumber;
	public string playerObj; //contains the player object with animations for correct player.

	public Transform[,,] flowers; //5 lands, 15 flower types, 10 flowers of each type
	public int numberOfFlowerTypes;
	private string kingOne; //the first king to be placed on this map
	private string kingTwo; //the second king to be placed on this map
	private List<int> kingOneLikes; //the machines that kingOne(first in array) likes
	private List<int> kingTwoLikes;

	public int randomplayer;

	public bool flowerexist;

	public bool BarmarkStarton;
	public bool BergStarton;
	public bool CaveStarton;
	public bool DessertStarton;
	public bool DessertFOGStarton;
	public bool KalhyggeStarton;
	public bool MineralStarton;
	public bool SkogStarton;
	public bool SnowStarton;

	public bool GameStart;

	/// <summary>
	/// A new GameObject with this component is created on first access, or after the held one was
	/// destroyed, since Unity's == null is true for destroyed objects.
	/// </summary>
	public static GameStateManager Instance{

		get {
			if (instance == null) {
				instance = (new GameObject("GameStateManager")).AddComponent<GameStateManager> ();
			}
			return instance;
		}
	}


	public void OnApplicationQuit()
	{
		instance = null;
	}

	public void SetStartStates(string[] kings, string[] lands, int playerNumber)
	{
		// Randomizes what player image will be used in game.
		randomplayer = Random.Range(0,6);
		// The passed playerNumber is replaced by the random value 0 to 5, and only that value sets
		// playerObj below.
		playerNumber = randomplayer;

		this.kings = kings;
		this.lands = lands;
		kingTwoLikes = new List<int> ();
		kingOneLikes = new List<int> ();
		// The first non-null entry of kings becomes kingOne and the next becomes kingTwo, and the
		// branch taken depends on both indices. Example: non-null at 1 and 2 gives nummer 1 and i
		// 2, so kingTwo likes 0, 2, 4 and kingOne likes 1, 3; non-null at 0 and 2 gives kingTwo 1,
		// 3, 2 and kingOne 0, 4.
		bool firstKFound = false;
		int nummer = 0;
		for (int i = 0; i < kings.GetLength (0); i++) {
			if(kings[i] != null){
				if(!firstKFound){
					kingOne = kings[i];
					firstKFound = true;
					nummer = i;
				}else{
					kingTwo = kings[i];
					if(nummer == 0 || nummer == 2 || nummer == 4){
						kingTwoLikes.Add (1);
						kingTwoLikes.Add (3);
						if(i == 0){
							kingOneLikes.Add (2);
							kingOneLikes.Add (4);
							kingTwoLikes.Add (0);
						}else if(i == 2){
							kingOneLikes.Add (0);
							kingOneLikes.Add (4);
							kingTwoLikes.Add (2);
						}else if(i == 4){
							kingOneLikes.Add (0);
							kingOneLikes.Add (2);
							kingTwoLikes.Add (4);
						}else{
							kingOneLikes.Add (0);
							kingOneLikes.Add (2);
							kingOneLikes.Add (4);
						}
					}else if(i == 0 || i == 2 || i == 4){
						kingTwoLikes.Add (0);
						kingTwoLikes.Add (2);
						kingTwoLikes.Add (4);
						kingOneLikes.Add (1);
						kingOneLikes.Add (3);
					}else if(i == 1){
						kingTwoLikes.Add (1);
						kingTwoLikes.Add (2);
						kingTwoLikes.Add (4);
						kingOneLikes.Add (0);
						kingOneLikes.Add (3);
					}else if(i == 3){
						kingTwoLikes.Add (3);
						kingTwoLikes.Add (2);
						kingTwoLikes.Add (4);
						kingOneLikes.Add (0);
						kingOneLikes.Add (1);
					}
				}
			}
		}
		currentLandNumber = 0;
		currentState = GameState.Start;
		// There is one flag per land, all off at start, and index i matches lands[i].
		machineStates = new bool[lands.GetLength (0)];
		for (int i = 0; i < machineStates.GetLength (0); i++) {
			machineStates[i] = false;
		}
		playerObj = "Player/" + playerNumber.ToString() + "/Player";
		flowers = new Transform[5,15,10];
		numberOfFlowerTypes = 15;

	}


	/// <summary>
	/// Collects the non-null transforms stored for one land and flower type; an empty list means
	/// none are stored.
	/// </summary>
	public List<Transform> GetFlower(int land, int flowerID)
	{
		List<Transform> positions = new List<Transform> ();
		for (int i = 0; i < flowers.GetLength (2); i++) {
			if (flowers [land, flowerID, i] != null) {
				positions.Add (flowers [land, flowerID, i]);
			}
		}
		return positions;

	}

	/// <summary>
	/// Stores the transform in the first free slot of the 10 and spawns the
	/// Flowers/&lt;flowerID&gt; prefab at its position.
	/// </summary>
	public void AddFlower(int land, int flowerID, Transform position)
	{
		bool repScuccess = false;
		for (int i = 0; i < flowers.GetLength (2); i++) {
			if (flowers [land, flowerID, i] == null) {
				repScuccess = true;
				flowers [land, flowerID, i] = position;
				Object flowerObj = Resources.Load ("Flowers/" + flowerID.ToString ());
				GameObject newFlower = (GameObject) Instantiate (flowerObj);
				newFlower.transform.position = position.position;
				break;
			}
		}
		if (!repScuccess) {
			// All slots are full, so a random slot is overwritten.
			int randem = Random.Range (0, flowers.GetLength (2));
			RemoveFlower(land, flowerID, randem);
			flowers [land, flowerID, randem] = position;
			Object flowerObj = Resources.Load ("Flowers/" + flowerID.ToString ());
			GameObject newFlower = (GameObject) Instantiate (flowerObj);
			newFlower.transform.position = position.position;
		}

	}

	/// <summary>
	/// Clears the first slot, of any flower type in this land, whose transform sits at the given
	/// position under Unity's approximate Vector3 equality; both breaks stop after that one match.
	/// </summary>
	public void RemoveFlower(int land, Transform position)
	{
		bool flowerRem = false;
		for (int i = 0; i< flowers.GetLength(1); i++) {
			for(int j = 0; j< flowers.GetLength(2); j++){
				if(flowers[land, i, j] != null && flowers[land, i, j].position == position.position){
					flowers[land, i, j] = null;
					flowerRem = true;
				}
				if(flowerRem){
					break;
				}
			}
			if(flowerRem){
				break;
			}
		}
	}

	public void RemoveFlower(int land, int flowerID, int index)
	{
		flowers [land, flowerID, index] = null;
	}

	//loads entered land and sets the current state to said land
	public void LoadLand(string land)
	{
		// The string "hub" loads the Hub scene directly without changing currentLandNumber or
		// currentState.
		if (land == "hub") {
			AnimalManager.Instance.ChangeLand ();
			Application.LoadLevel ("Hub");
		}
		// A name found in lands sets currentLandNumber to its index and maps to the matching
		// GameState; a name outside the switch keeps the old state.
		for (int i = 0; i < lands.GetLength (0); i++) {
			if(lands[i] == land){
				currentLandNumber = i;
				AnimalManager.Instance.ChangeLand ();
				Application.LoadLevel(land);
				switch (land){
					case "Snow": currentState = GameState.Snow;break;
					case "Barmark":	currentState = GameState.Barmark; break;
					case "Berg": currentState = GameState.Berg; break;
					case "Dessert" : currentState = GameState.Dessert; break;
					case "Cave" : currentState = GameState.Cave; break;
					case "Kalhygge" : currentState = GameState.Kalhygge; break;
					case "Skog": currentState = GameState.Skog; break;
					case "Mineral": currentState = GameState.Mineral; break;
					default: break;
				}
			}
		}
	}

	//returns the king that is placed on the land
	public string GetKing(int land)
	{
		// The offset is taken from the current land with wrap-around: with 5 kings and
		// currentLandNumber 4, land 1 gives index 0, and with currentLandNumber 0, land -1 gives
		// index 4.
		if (currentLandNumber + land >= kings.GetLength (0)) {
			land = 0;
		} else if (currentLandNumber + land < 0) {
			
			land = kings.GetLength (0) - 1;
		}else{
			land += currentLandNumber;
		}
		return kings [land];
	}

	//returns the machines that the entered king likes
	public List<int> GetKingsLikeMachines(string king)
	{
		// The stored like list itself is returned, so changes to it alter that king's likes; an
		// unknown king gets a new empty list.
		List<int> returnValue = new List<int> ();
		if (king == kingOne) {
			returnValue = kingOneLikes;
		}else if(king == kingTwo){
			returnValue = kingTwoLikes;
		}
		return returnValue;
	}

	public string GetKingThatLikesLand(int landNumber)
	{
		// kingOne is checked first, and kingTwo only if kingOne does not like the land; null means
		// neither does.
		string returnValue = null;
		for (int i = 0; i < kingOneLikes.Count; i++) {
			if(landNumber == kingOneLikes[i]){
				returnValue = kingOne;
			}
		}
		if (returnValue == null) {
			for (int i = 0; i < kingTwoLikes.Count; i++) {
				if(landNumber == kingTwoLikes[i]){
					returnValue = kingTwo;
				}
			}
		}
		return returnValue;
	}

	public string GetOtherKing(string king)
	{
		string returnValue = null;
		if (king == kingOne) {
			returnValue = kingTwo;
		}else if(king == kingTwo){
			returnValue = kingOne;
		}
		return returnValue;
	}

	public void SetMachineState(int machine, bool state)
	{
		machineStates [machine] = state;
	}

	public int GetCurrentLandNumber()
	{
		// Start, Hub and End report land 0 whatever currentLandNumber holds.
		if (currentState == GameState.End || currentState == GameState.Hub || currentState == GameState.Start) {
			return 0;
		} else{
			return currentLandNumber;
		}
	}

	public string GetCurrentLand(int land)
	{
		if (currentLandNumber + land >= lands.GetLength (0)) {
			land = 0;
		} else if (currentLandNumber + land < 0) {

			land = lands.GetLength (0) - 1;
		} else {
			land += currentLandNumber;
		}
		return lands [land];
	}

	public string GetLandByNumber(int number)
	{
		return lands [number];
	}

	//returns the state of the land entered.
	public bool GetMachineState(int land)
	{
		// The same wrap rule as GetKing applies over machineStates, so 0 reads the current land's
		// machine.
		if (land + currentLandNumber >= machineStates.GetLength (0)) {
			land = 0;
		} else if (land + currentLandNumber < 0) {
			
			land = machineStates.GetLength (0) - 1;
		} else {
			land += currentLandNumber;
		}
		return machineStates [land];
	}

	//returns the state of the land entered.
	public bool GetMachineState(string land)
	{
		string currentLand;
		bool returnValue = false;
		for (int i = 0; i < lands.GetLength (0); i++) {
			currentLand = lands [i];
			if (currentLand == land) {
				returnValue = machineStates[i];
			}
		}
		return returnValue;
	}

	public void Quit()
	{
		Application.Quit ();
	}

	public void StartOfGame()
	{
		GameStart = false;
	}

	void OnLevelWasLoaded(int level)
	{
		// Removing the manager on the main menu means the next Instance access starts a new, empty
		// state.
		if (Application.loadedLevelName == "MainMenu"){
			DestroyImmediate(gameObject);
		}
	}
}
