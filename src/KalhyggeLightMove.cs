/*
 * Sets this object's z to -6 while a collider named PlayerClick overlaps it, and back to -3 when
 * that collider leaves; x and y are kept.
 */
using UnityEngine;

public class KalhyggeLightMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.name == "PlayerClick") {
			Vector3 tempVect = transform.position;
			tempVect.z = -6;
			transform.position = tempVect;
		}
	}

	void OnTriggerStay2D(Collider2D col)
	{
		// Stay repeats the -6, so the depth holds for the whole overlap even if something else
		// changed it.
		if (col.name == "PlayerClick") {
			Vector3 tempVect = transform.position;
			tempVect.z = -6;
			transform.position = tempVect;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.name == "PlayerClick") {
			Vector3 tempVect = transform.position;
			tempVect.z = -3;
			transform.position = tempVect;
		}
	}
}
