/*
 * A tappable bird that can act but never walks. Awake picks one of six delays, from 3 to 6.5
 * seconds, and Update sets GoForIt once ActionTimer passes that delay. While nextState is Idle, a
 * roll of 70 to 99 (30 in 100) fires the action trigger, and in either case the timer and flag
 * reset. Update also destroys the bird when Danimator reaches an "end" state.
 */
using UnityEngine;

public class Domherre : Animal
{
	public bool GoForIt;
	public Animator Danimator;
	private float ActionTimer;
	public int randomdomherre;
	
	void Awake()
	{
		randomdomherre = Random.Range (0, 6);
	}
	
	void Start()
	{
		interactAble = true;
		actionAble = true;
		walkAble = false;
		
		counterStop = Random.Range (5, 7);
		
		currentState = AnimalManager.State.Idle;
		nextState = currentState;
	}
	
	void Update()
	{
		
		if (Danimator.GetCurrentAnimatorStateInfo (0).IsTag ("end")) {
			
			Destroy (gameObject);
			
		}
		ActionTimer += Time.deltaTime;
		if (randomdomherre == 0 && ActionTimer > 3) {
			GoForIt = true;
		}
		
		if (randomdomherre == 1 && ActionTimer > 3.5f) {
			GoForIt = true;
		}
		
		if (randomdomherre == 2 && ActionTimer > 4) {
			GoForIt = true;
		}
		
		if (randomdomherre == 3 && ActionTimer > 5) {
			GoForIt = true;
		}
		
		if (randomdomherre == 4 && ActionTimer > 6) {
			GoForIt = true;
		}
		
		if (randomdomherre == 5 && ActionTimer > 6.5f) {
			GoForIt = true;
		}
		
		if (nextState == AnimalManager.State.Idle && GoForIt) {
			int pattern = Random.Range (0, 100);
			
			if (pattern >= 70) {
			animator.SetTrigger ("action");
			ActionTimer = 0;
			GoForIt = false;
			}
			else if (pattern <= 69 && GoForIt)
			{
				ActionTimer = 0;
				GoForIt = false;
			}
			
			
		}
		
	}
	
}
