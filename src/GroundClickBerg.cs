/*
 * Moves the player along a fixed chain of 26 waypoints instead of straight to a click. It finds
 * the waypoint nearest the click and the one nearest the player, then passes the waypoints between
 * them, in walking order, to PlayerMovement.SetReachPointBerg. A PushObject is spawned at the
 * click either way.
 */
using UnityEngine;
using System.Collections.Generic;

public class GroundClickBerg : MonoBehaviour {
	Object PushObjectObj;
	public Transform path1;
	public Transform path2;
	public Transform path3;
	public Transform path4;
	public Transform path5;
	public Transform path6;
	public Transform path7;
	public Transform path8;
	public Transform path9;
	public Transform path10;
	public Transform path11;
	public Transform path12;
	public Transform path13;
	public Transform path14;
	public Transform path15;
	public Transform path16;
	public Transform path17;
	public Transform path18;
	public Transform path19;
	public Transform path20;
	public Transform path21;
	public Transform path22;
	public Transform path23;
	public Transform path24;
	public Transform path25;
	public Transform path26;
	Vector2[] paths;

	void Start() {
		PushObjectObj = Resources.Load ("PushObject");
		// Order matters here: path1 to path26 form the chain, and neighbouring indices are walked
		// in sequence. Positions are read once, so moving the path transforms later has no effect.
		paths = new Vector2[]{path1.position, path2.position, path3.position, path4.position, path5.position, path6.position, path7.position, path8.position, 
			path9.position, path10.position, path11.position, path12.position, path13.position, path14.position, path15.position, path16.position, 
			path17.position, path18.position, path19.position, path20.position, path21.position, path22.position, path23.position, path24.position, 
			path25.position, path26.position};

	}
	
	void OnMouseDown () {
		
		Vector3 pos = GameObject.Find ("Main Camera").GetComponent<Camera> ().ScreenToWorldPoint (Input.mousePosition);
		
		// The z of the world point is dropped, so distances are measured in the plane.
		Vector2 reach = new Vector2 (pos.x, pos.y);
		int reachNumber = 0;
		Vector2 currentBest = Vector2.zero;
		Vector2 testMagnitude = Vector2.zero;
		for(int i = 0; i < paths.GetLength(0); i++){
			testMagnitude = reach - paths [i];
			// The first point is taken as it is; a later one only when it lies nearer.
			if(i == 0 || testMagnitude.magnitude < currentBest.magnitude){
				reachNumber = i;
				currentBest = testMagnitude;
			}
		}

		int playerNumber = 0;
		Vector2 currentBestPlayer = Vector2.zero;
		Vector2 testMagnitudePlayer = Vector2.zero;
		Vector2 playerPos = GameObject.Find ("Player(Clone)").transform.position;
		for(int i = 0; i < paths.GetLength(0); i++){
			testMagnitudePlayer = playerPos - paths [i];
			if(i == 0 || testMagnitudePlayer.magnitude < currentBestPlayer.magnitude){
				playerNumber = i;
				currentBestPlayer = testMagnitudePlayer;
			}
		}
		List<Vector2> paths2 = new List<Vector2>();
		// The list starts after the player's waypoint and ends at the clicked one: player at 3 and
		// click at 6 gives 4, 5, 6, while player at 6 and click at 3 gives 5, 4, 3. Equal indices
		// give an empty list and no new move order.
		if (playerNumber < reachNumber) {
			for (int i = playerNumber + 1; i <= reachNumber; i++) {
				paths2.Add (paths [i]);
			}
				
		} else if (playerNumber > reachNumber) {
			for (int i = playerNumber - 1; i >= reachNumber; i --) {
				paths2.Add (paths [i]);
			}
		}
		if (paths2.Count > 0) {
			GameObject.Find ("Player(Clone)").GetComponent<PlayerMovement> ().SetReachPointBerg (paths2);
		}
		GameObject newPushObject = (GameObject)Instantiate (PushObjectObj);
		
		newPushObject.GetComponent<PushObject> ().Initialize (tag, pos);
		
	}
}
