/*
 * Swaps the player's main texture and the animator's "water" flag each frame from two water flags,
 * with the second block overriding the first.
 */
using UnityEngine;

public class TextureSwitch : PlayerMovement {

	public Texture2D CavewaterTexture;
	public Texture2D DesertwaterTexture;
	public Texture2D normalTexture;

	public bool Cavewater = false;
	public bool Desertwater = false;


	void Update()
	
	{
		// Water effect when going through water, shows full coverage
		if (Cavewater)
		{
			
			gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", CavewaterTexture);
			animator.SetBool("water", true);
		}
		
		else if (!Cavewater)
		{
			
			gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", normalTexture);
			animator.SetBool("water", false);
		}


		// Example: Cavewater true in "Dessert" first sets the cave texture, then the desert one.
		// Desertwater alone, outside both lands, keeps the normal texture.
		if (Desertwater || Cavewater) {

			if (GameStateManager.Instance.GetCurrentLand(0) == "Dessert") {
				
				gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", DesertwaterTexture);
				animator.SetBool("water", true);
			}

			if (GameStateManager.Instance.GetCurrentLand(0) == "Cave") {
				
				gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", CavewaterTexture);
				animator.SetBool("water", true);
			}
		}

		else if (!Desertwater || !Cavewater) {

			gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", normalTexture);
			animator.SetBool("water", false);
		}

	}
}
