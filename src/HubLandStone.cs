using UnityEngine;

/// <summary>
/// Hub sign stone; clicking walks the player there and touching it asks HubManager to enter land
/// number.
/// </summary>
public class HubLandStone : MonoBehaviour {
	public int number; //number / position of the stone

	public void OnMouseDown()
	{
		Vector3 pos = GameObject.Find ("Main Camera").GetComponent<Camera> ().ScreenToWorldPoint (Input.mousePosition);
		
		Vector2 reach = new Vector2 (pos.x, pos.y);
		if (GameObject.Find ("Player(Clone)")) {
			GameObject.Find ("Player(Clone)").GetComponent<PlayerMovement> ().SetReachPoint (reach);
		} 
	}

	//when player area touches the stone the information about the location is sent to hubmanager.
	public void OnTriggerEnter2D(Collider2D col)
	{
		// Assumes the parent holds the HubManager; any collider entering triggers it.
		transform.parent.GetComponent<HubManager> ().SignClicked (number);
	}

	//when player area touches the stone the information about the location is sent to hubmanager.
	public void OnTriggerStay2D(Collider2D col)
	{
		// Repeated while inside, so the land loads once FadeDone becomes true during contact.
		transform.parent.GetComponent<HubManager>().SignClicked (number);
	}
}
