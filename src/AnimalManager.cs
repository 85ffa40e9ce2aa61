/*
 * Keeps a record of which animal prefab sets are loaded for each land and creates or removes their
 * instances. The manager is a lazy singleton: reading Instance builds it and its dictionary on
 * first use. SpawnSetAnimal loads every prefab under Resources "Animals/<type>/<land>/",
 * instantiates each and starts its walk-in or spawn-in. It stores the loaded array under the key
 * type name plus land. RemoveSetAnimal uses that array to find each live copy and end it.
 * StateMachine picks an animal's next behaviour state at random.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimalManager : MonoBehaviour
{	
	public enum AnimalType { Meercat, ScoutMeercat, AntlerFish, Domherre, KiwiBird, Owl, Pangolin, Monkey, Pelican, Pelican2, Barnacle, Wolf, Lobster, Puffin, Shellfish, SalamanderKing, WarthogKing, Salamander, Salamander2, Warthog, WolfKing, Peacock, PeacockKing, Turtle, TurtleKing, Firefly, Crab, Anteater, Anteaterkid, Platypus, Lynx, Penguin, PenguinKid, Polarbear, Hedgehog, LynxKing, PlatypusKing, Sloth, Crocodile, ReindeerKing, Reindeer };
	public enum State {Walking, Idle, Interaction, Action};

	//Makes this script a singleton
	static AnimalManager instance;


	/// <summary>
	/// Key is the animal type name joined to the land name, for example "OwlBarmark"; the value is
	/// the prefab array loaded for that pair, used later to find the instances to end.
	/// </summary>
	Dictionary<string, Object[]> ActiveAnimals;
	
	
	/// <summary>
	/// Creates a GameObject carrying this component the first time it is read while instance is
	/// null, and calls Initialize so the dictionary exists before any spawn or remove call.
	/// </summary>
	public static AnimalManager Instance {
		get { 
		    if (instance == null) {
		        instance = new GameObject("AnimalManager").AddComponent<AnimalManager>();
		        instance.Initialize();
		    }
		    return instance;
		}
    }
	
	// Use this for initialization
	void Initialize () {
		ActiveAnimals = new Dictionary<string, Object[]>();
	}
	
	public void ChangeLand() {
		// Only forgets the recorded sets; it does not end any animal already in the scene, so a
		// later RemoveSetAnimal for an old key does nothing.
		ActiveAnimals.Clear();
	}

	// Spawns all animals of type animal belonging to the current land
	// Walkin [true/false] Determines if the animals "walk" in or "spawn" in with an initial pop
	public void SpawnSetAnimal(AnimalType animal, bool walkIn) {
		string land = GameStateManager.Instance.GetCurrentLand(0);
		// Replaces any array already stored under this key without ending the instances made from
		// it.
		ActiveAnimals[animal.ToString()+land] = Resources.LoadAll("Animals/"+animal.ToString()+"/"+land+"/");
		//Creates all the animals if there are any
		if (ActiveAnimals[animal.ToString()+land] != null) {


			// The index i is passed to WalkIn so each animal in the set gets its own value; an
			// empty array leaves the loop with nothing to do.
			for (int i = 0; i < ActiveAnimals[animal.ToString()+land].GetLength(0); i++) {
				GameObject instantiatedAnimal = (GameObject)Instantiate(ActiveAnimals[animal.ToString()+land][i]);
				if (animal == AnimalType.Owl) {

					// Owls are parented under the object tagged "OwlPos", so their transforms
					// follow that object.
					instantiatedAnimal.transform.parent = GameObject.FindGameObjectWithTag("OwlPos").transform;
				}

				// A walking-in Domherre gets both DomherreWalkIn(i) and, just below, the general
				// WalkIn(i).
				if(animal == AnimalType.Domherre && walkIn) {
					instantiatedAnimal.GetComponent<Animal>().DomherreWalkIn(i);
				}
				if (walkIn) {
					instantiatedAnimal.GetComponent<Animal>().WalkIn(i);
				}
				else {
					instantiatedAnimal.GetComponent<Animal>().SpawnIn();
				}
				
			}
		}
	}
	// Same as above but takes a string for animal type - needed for "king" animals
	public void SpawnSetAnimal(string animal, bool walkIn) {
		string land = GameStateManager.Instance.GetCurrentLand(0);
		ActiveAnimals[animal+land] = Resources.LoadAll("Animals/"+animal+"/"+land+"/");
		//Creates all the animals if there are any

		if (ActiveAnimals[animal+land] != null
            && GameStateManager.Instance.GetKing(0) != "Warthog" 
            && GameStateManager.Instance.GetKing(0) != "Peacock" 
            && GameStateManager.Instance.GetKing(0) != "Salamander"
            && GameStateManager.Instance.GetKing(0) != "Wolf"
            && GameStateManager.Instance.GetKing(0) != "Lynx"
            && GameStateManager.Instance.GetKing(0) != "Turtle"
            && GameStateManager.Instance.GetKing(0) != "Platypus"
            && GameStateManager.Instance.GetKing(0) != "Reindeer") {
            
			// Reached only when the current king, GetKing(0), is none of the eight listed names;
			// with king "Salamander" the array for this key is still stored but nothing is
			// instantiated.
			for (int i = 0; i < ActiveAnimals[animal+land].GetLength(0); i++) {
				GameObject instantiatedAnimal = (GameObject)Instantiate(ActiveAnimals[animal+land][i]);
				if (walkIn) {
					instantiatedAnimal.GetComponent<Animal>().WalkIn(i);
				}
				else {
					instantiatedAnimal.GetComponent<Animal>().SpawnIn();
				}
			}
		}
	}
	
	// Removes all animals of type animal belonging to the current land
	public void RemoveSetAnimal(AnimalType animal) {
		string land = GameStateManager.Instance.GetCurrentLand(0);
		if (ActiveAnimals.ContainsKey(animal.ToString()+land)) {
			for (int i = 0; i < ActiveAnimals[animal.ToString()+land].GetLength(0); i++) {
				// Instantiated copies are named after their prefab with "(Clone)" added, which is
				// how each live animal is found from the stored prefab.
				GameObject animalObject = GameObject.Find(ActiveAnimals[animal.ToString()+land][i].name+"(Clone)");
				animalObject.GetComponent<Animal>().End();
			}
			// Dropping the key means a second remove for the same type in the same land finds
			// nothing.
			ActiveAnimals.Remove(animal.ToString()+land);
		}
	}
	
	// Same as above but takes a string for animal type - needed for "king" animals
	public void RemoveSetAnimal(string animal) {
		string land = GameStateManager.Instance.GetCurrentLand(0);
		// Same king filter as the string spawn overload; when the king is listed the entry stays
		// in the dictionary and no animal is ended.
		if (ActiveAnimals.ContainsKey(animal+land) 
			&& GameStateManager.Instance.GetKing(0) != "Warthog"
			&& GameStateManager.Instance.GetKing(0) != "Peacock"
			&& GameStateManager.Instance.GetKing(0) != "Salamander"
			&& GameStateManager.Instance.GetKing(0) != "Wolf"
			&& GameStateManager.Instance.GetKing(0) != "Lynx"
			&& GameStateManager.Instance.GetKing(0) != "Turtle"
			&& GameStateManager.Instance.GetKing(0) != "Platypus"
			&& GameStateManager.Instance.GetKing(0) != "Reindeer") {
			
			for (int i = 0; i < ActiveAnimals[animal+land].GetLength(0); i++) {
				GameObject animalObject = GameObject.Find(ActiveAnimals[animal+land][i].name+"(Clone)");
				animalObject.GetComponent<Animal>().End();
			}
			ActiveAnimals.Remove(animal+land);
		}
	}
	
	
	/// <summary>
	/// From Walking: r &lt; 0.5 gives Action, r from 0.5 up to 0.9 gives Idle, r from 0.9 up gives
	/// Action, so Walking is never returned. From any other state: r &lt; 0.5 gives Idle, 0.5 to
	/// 0.6 gives Walking, 0.6 to 0.9 gives Idle, and 0.9 or more gives Action.
	/// </summary>
	public State StateMachine (State activeState) {
		State state = State.Idle;   
		float r = Random.Range(0f, 1f);
		
		if (r < 0.5f && activeState == State.Walking) {
			state = State.Action;
		}
		else if (r < 0.5f) {
			state = State.Idle;
		}
		else if (r < 0.6f && activeState != State.Walking) {
			state = State.Walking;
		}
		else if (r < 0.9f) {
			state = State.Idle;
		}
		else {
			state = State.Action;
		}
		
		return state;
	}
	
	/// <summary>
	/// Clears the static reference on quit, so the next read of Instance builds a new manager.
	/// </summary>
	public void OnApplicationQuit () {
		instance = null;
	}
}
