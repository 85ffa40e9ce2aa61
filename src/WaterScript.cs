/*
 * Pushes this object to z 1 while a collider named "PlayerClick" overlaps its trigger, and back to
 * z -6 when it leaves; x and y are kept.
 */
using UnityEngine;

public class WaterScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.name == "PlayerClick") {
			
			Vector3 pos = transform.position;
			pos.z = 1.0f;
			transform.position = pos;
		}
	}

	void OnTriggerStay2D(Collider2D col)
	{
		if (col.name == "PlayerClick") {
			
			Vector3 pos = transform.position;
			pos.z = 1.0f;
			transform.position = pos;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.name == "PlayerClick") {
			
			Vector3 pos = transform.position;
			pos.z = -6.0f;
			transform.position = pos;
		}
	}
}
