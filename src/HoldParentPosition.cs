using UnityEngine;

/// <summary>
/// Pins this object onto its parent every frame, whatever else moves it.
/// </summary>
public class HoldParentPosition : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector2 (0,0);
	}
}
