/*
 * Clicking this object's collider loads the "hub" land through GameStateManager.
 */
using UnityEngine;

public class hubbutton : MonoBehaviour {

	void OnMouseDown()
	{
		GameStateManager.Instance.LoadLand("hub");
	}

}
