/*
 * On a click, converts the mouse position to a world point, sends the player clone walking there
 * if it exists, and spawns a PushObject initialized with this object's tag and that point.
 */
using UnityEngine;

public class GroundClick : MonoBehaviour {
	Object PushObjectObj;

	void Start() {
		PushObjectObj = Resources.Load ("PushObject");
	}

	void OnMouseDown () {

		Vector3 pos2 = GameObject.Find ("Main Camera").GetComponent<Camera> ().ScreenToWorldPoint (Input.mousePosition);

		Vector2 reach = new Vector2 (pos2.x, pos2.y);
		if (GameObject.Find ("Player(Clone)")) {
			GameObject.Find ("Player(Clone)").GetComponent<PlayerMovement> ().SetReachPoint (reach);

		} 
		GameObject newPushObject = (GameObject)Instantiate (PushObjectObj);

		newPushObject.GetComponent<PushObject> ().Initialize (tag , pos2);
	
	}
}
