using UnityEngine;

/// <summary>
/// Keeps the camera over the player sideways, between minX and maxX; the land script sets both.
/// </summary>
public class FollowPlayer : MonoBehaviour {

	public float maxX;
	public float minX;

	void LateUpdate () {
		Vector3 position = transform.position;
		position.x = Mathf.Clamp (GameObject.Find ("Player(Clone)").transform.position.x, minX, maxX);
		transform.position = position;
	}
}
