using UnityEngine;

/// <summary>
/// Places the hub signs in the order of the game state's lands and shows a hub marker for every
/// machine already switched on.
/// </summary>
public class HubManager : MonoBehaviour {

	public string land; //current land

	//the order of the lands, taken from the game state manager.
	string[] Lands;

	//the lands signs
	public GameObject SignDessert;
	public GameObject SignBerg;
	public GameObject SignGrotta;
	public GameObject SignBarmark;
	public GameObject SignSnow;
	public GameObject SignMineral;
	public GameObject SignKalhygge;
	public GameObject SignSkog;

	//the positions of the signs
	public Transform Sign1;
	public Transform Sign2;
	public Transform Sign3;
	public Transform Sign4;
	public Transform Sign5;

	//the lands one stone machines
	public GameObject CFog;
	public GameObject CWater;
	public GameObject CLamp;
	public GameObject CSeed;
	public GameObject CSnow;
	public GameObject CMagnet;
	public GameObject CWind;
	public GameObject CBorr;

	public bool FadeDone;

	//start position of the player
	public Transform playerStartPos;

	bool BlackFadeHub;

	public ForeverScr EternalScript;
	public GameObject Controller;

	void Start () 
	{
		//load player from resources. playerobj is loaded from gameState, was set there.
		Object playerObj = Resources.Load (GameStateManager.Instance.playerObj);
		GameObject newPlayer = (GameObject)Instantiate(playerObj);
		// place playerr in correct position.
		newPlayer.transform.position = playerStartPos.position;
		// set the correct sign positions in array 
		Transform[] SignPositions = new Transform[5];
		SignPositions [0] = Sign1;
		SignPositions [1] = Sign2;
		SignPositions [2] = Sign3;
		SignPositions [3] = Sign4;
		SignPositions [4] = Sign5;

		Controller = GameObject.Find ("Controller");
		// Needs the persistent "Controller" object carrying ForeverScr to be present in the scene.
		EternalScript = Controller.GetComponent<ForeverScr> ();
		Lands = GameStateManager.Instance.lands;
		//depending on the land order in the game state manager, different signs are set to the correct position.
		for (int i = 0; i < Lands.GetLength (0); i++) {
			// Names here must match the land strings exactly; unknown names leave no sign.
			switch(Lands[i])
			{

			case "Dessert":
				SignDessert.SetActive(true);
				// The stone's number is the land index, so SignClicked can look the land up in
				// Lands.
				SignDessert.GetComponent<HubLandStone>().number = i;
				SignDessert.transform.position = SignPositions[i].position;
				break;

			case "Berg":
				SignBerg.SetActive(true);
				SignBerg.GetComponent<HubLandStone>().number = i;
				SignBerg.transform.position = SignPositions[i].position;
				break;
				
			case "Cave":
				SignGrotta.SetActive(true);
				SignGrotta.GetComponent<HubLandStone>().number = i;
				SignGrotta.transform.position = SignPositions[i].position;
				break;
				
			case "Barmark":
				SignBarmark.SetActive(true);
				SignBarmark.GetComponent<HubLandStone>().number = i;
				SignBarmark.transform.position = SignPositions[i].position;
				break;
			case "Snow":
				SignSnow.SetActive(true);
				SignSnow.GetComponent<HubLandStone>().number = i;
				SignSnow.transform.position = SignPositions[i].position;
				break;
				
			case "Mineral":
				SignMineral.SetActive(true);
				SignMineral.GetComponent<HubLandStone>().number = i;
				SignMineral.transform.position = SignPositions[i].position;
				break;
				
			case "Skog":
				SignSkog.SetActive(true);
				SignSkog.GetComponent<HubLandStone>().number = i;
				SignSkog.transform.position = SignPositions[i].position;
				break;
				
			case "Kalhygge":
				SignKalhygge.SetActive(true);
				SignKalhygge.GetComponent<HubLandStone>().number = i;
				SignKalhygge.transform.position = SignPositions[i].position;
				break;
				
			default:
				break;
			}
		}
		//activate the stoned that are activated. depending on gameManager.
		if (GameStateManager.Instance.GetMachineState ("Cave")) {
			CLamp.SetActive(true);
		}
		if (GameStateManager.Instance.GetMachineState ("Snow")) {
			CSeed.SetActive(true);
		}
		if (GameStateManager.Instance.GetMachineState ("Dessert")) {
			CFog.SetActive(true);
		}
		if (GameStateManager.Instance.GetMachineState ("Barmark")) {
			CSnow.SetActive(true);
		}
		if (GameStateManager.Instance.GetMachineState ("Berg")) {
			CWater.SetActive(true);
		}
		if (GameStateManager.Instance.GetMachineState ("Skog")) {
			CMagnet.SetActive(true);
		}
		if (GameStateManager.Instance.GetMachineState ("Mineral")) {
			CBorr.SetActive(true);
		}
		if (GameStateManager.Instance.GetMachineState ("Kalhygge")) {
			CWind.SetActive(true);
		}

	}
	void Update ()
	{
		//Change in scene if BlackFadeHUB is true.
		if(BlackFadeHub){
		GameObject ScreenFader = GameObject.Find ("ScreenFader");
		ScreenFader.GetComponent<SceneFadeInOut> ().EndSceneHub ();
		EternalScript.EnterGame = false;
		}
	}






	public void SignClicked(int sign)
	{
		// Keeps the state manager alive across the scene change to the land.
		DontDestroyOnLoad (GameStateManager.Instance);
		//Change in scene and screen fader.
		BlackFadeHub = true;
		// The first contact starts the fade; the land loads on a later contact after FadeDone is
		// set.
		if(FadeDone){
			GameStateManager.Instance.LoadLand(Lands[sign]);
		}
	}
}
