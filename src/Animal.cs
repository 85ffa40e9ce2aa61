/*
 * Base behaviour for the animals: a timed state machine plus tap, trigger and end-of-life
 * handling. Subclasses set walkAble, actionAble, interactAble, isKingAnimal, counterStop and
 * speed. Every counterStop seconds, Update asks AnimalManager.StateMachine for a state, filters it
 * by those flags and the land, and drives the Animator parameters and sounds. Movement follows the
 * Animator's "walk" and "walkend" tags, taps set nextState to Interaction, and End lets Update
 * destroy the object.
 */
using UnityEngine;

public class Animal : MonoBehaviour
{
	public Animator animator;
	public AudioSource interactionSound;
	public AudioSource actionSound;
	public AudioSource walkingSound;
	public AudioSource snowwalkingSound;
	public AudioSource interactionSound2;
	public AudioSource interactionSound3;
	public AudioSource interactionSound4;
	
	protected bool walkAble;
	protected bool interactAble;
	protected bool actionAble;
	/// <summary>
	/// Seconds since the last decision. It grows only while actionAble or walkAble is set, and
	/// resets to zero at each decision even when the state stays the same.
	/// </summary>
	private float counter = 0;
	protected float counterStop;
	public bool left;
	protected float speed;
	protected bool walking;
	protected bool eat;
	protected bool isKingAnimal;
	
	public bool playerNear;

	protected AnimalManager.State currentState;
	/// <summary>
	/// Equal to currentState when nothing is pending. A tap sets it to Interaction, which Update
	/// then takes as the next state.
	/// </summary>
	protected AnimalManager.State nextState;
	private bool end;

	//sound
	public GameObject animalcollision;
	public int KingSoundRandom;
	
	//Domherre
	public int randomlook;
		
	void Start()
	{
		playerNear = false;
		Vector3 zPos = transform.position;
		// z is set to y, so an animal's depth follows its height on screen.
		zPos.z = zPos.y;
		transform.position = zPos;
	}
	void FixedUpdate()
	{
			
	}
	public void WalkIn(int pattern)
	{
		animator.SetBool ("startIn", false);
			
		animator.SetBool ("on", true);
	}	
		
	public void DomherreWalkIn(int pattern)
	{
		animator.SetBool ("startIn", false);
		animator.SetInteger ("walkPattern", pattern);
		animator.SetBool ("on", true);
	}
	
	public void SpawnIn()
	{
		animator.SetBool ("startIn", true);
		animator.SetBool ("on", true);	
	}
	
	public void End()
	{
		animator.SetTrigger ("end");
		animator.SetBool ("on", false);
		// Destruction in Update needs both this flag and the Animator reaching an "end" state.
		end = true;
	}
	
	void Update()
	{
		if (actionAble || walkAble) {
			counter += Time.deltaTime;
			if (counter > counterStop) {
				// A new state is drawn only when none is pending, so a tap's Interaction is kept.
				if (nextState == currentState) {
					nextState = AnimalManager.Instance.StateMachine (currentState);
				}
						
				// The walk check comes after the action check, so a Walking draw turned into
				// Action stays Action. That only happens when walkAble is false, which inside this
				// block means actionAble is true.
				if (!actionAble && nextState == AnimalManager.State.Action) {
					nextState = AnimalManager.State.Idle;
				}
						
				if (!walkAble && nextState == AnimalManager.State.Walking) {
					nextState = AnimalManager.State.Action;
				}
						
				// On "Berg" land, walking animals get Idle instead of Walking.
				if (walkAble && nextState == AnimalManager.State.Walking && GameStateManager.Instance.GetCurrentLand (0) == "Berg") {
					nextState = AnimalManager.State.Idle;
				}
						
						
				if (currentState == AnimalManager.State.Walking) {
					if (nextState == AnimalManager.State.Walking) {
						animator.SetBool ("walking", false);
						walkingSound.Stop ();
						snowwalkingSound.Stop();
					}
					// Random.Range(0, 2) gives 0 or 1, so a current walk is also stopped here in
					// about half of the decisions, whatever comes next.
					int pattern = Random.Range (0, 2);
					if (pattern == 1) {
						animator.SetBool ("walking", false); 
						walkingSound.Stop ();
						snowwalkingSound.Stop();
					}
				}
						
				// On a state change the walk sounds stop. Action fires its trigger and sound, and
				// Walking picks a random side and starts the walk.
				if (nextState != currentState) {
					if (currentState == AnimalManager.State.Walking) {
						animator.SetBool ("walking", false);
					}
							
					walkingSound.Stop ();
					snowwalkingSound.Stop ();
							
						
					if (nextState == AnimalManager.State.Action) {
						animator.SetTrigger ("action");	
						actionSound.Play ();
					}
						
					if (nextState == AnimalManager.State.Walking) {
						int leftRight = Random.Range (0, 2);
						if (leftRight == 1) {
							left = false;
						} else if (leftRight == 0) {
							left = true;
						}
							
						animator.SetBool ("walking", true);
						animator.SetBool ("left", left);
					}
				}
						
				currentState = nextState;
				counter = 0;
			}
					
			// Move shifts the animal only while currentState is Walking. An Animator still in a
			// walk state after another state is chosen keeps its sound but no longer moves.
			if (animator.GetCurrentAnimatorStateInfo (0).IsTag ("walk") || animator.GetCurrentAnimatorStateInfo (0).IsTag ("walkend")) {
				Move ();
				if (!walkingSound.isPlaying) {
					walkingSound.Play ();
				}
			}

			if (animator.GetCurrentAnimatorStateInfo (0).IsTag ("walkend")) {
				animator.SetBool ("walking", false);
				walkingSound.Stop ();
			}

		}		
				
		// This sits outside the walkAble/actionAble check, so animals that never walk or act are
		// still removed.
		if (animator.GetCurrentAnimatorStateInfo (0).IsTag ("end") && end) {
		
			Destroy (gameObject);
					
		}
					
	}
	/// <summary>
	/// Moves speed units per second; for example, speed 3 over a 0.02 second frame moves 0.06
	/// units.
	/// </summary>
	protected void Move()
	{
		if (currentState == AnimalManager.State.Walking) {
			if (left) {
				transform.position += Vector3.left * speed * Time.deltaTime;
			}
			else {
				transform.position += Vector3.right * speed * Time.deltaTime;
			}
					
		}
					
	}
		
	void OnTriggerEnter2D (Collider2D col)
	{
		// Rivers and space blockers stop the walk and reverse the facing of walkable non-king
		// animals. The Animator's walking flag is cleared so the animal halts.
		if (col.name == "RiverCollider" && !isKingAnimal && walkAble) {
			animator.SetBool ("walking", false);
			walkingSound.Stop ();
			snowwalkingSound.Stop ();
			if (left) {
				left = false;
			}
			else {
				left = true;
			}
			animator.SetBool ("left", left);
		}
		
		if (col.name == "SpaceBlocker" && !isKingAnimal && walkAble) {
			animator.SetBool ("walking", false);
			walkingSound.Stop ();
			snowwalkingSound.Stop ();
			if (left) {
				left = false;
			}
			else {
				left = true;
			}
			animator.SetBool ("left", left);
		}
	}
			
	public void Collision(string collider, bool enter)
	{
		if (collider == "Above Middleground Collider" && currentState == AnimalManager.State.Walking && enter) {
			if (left) {
				left = false;
			}
			else {
				left = true;
			}
			animator.SetBool ("left", left);
			walkingSound.Stop ();
			snowwalkingSound.Stop ();
		}
		if (collider == "Above Middleground") {
			if (enter){
				gameObject.GetComponent<Renderer> ().sortingLayerName = "AnimalBehind";
			}
			else {
				gameObject.GetComponent<Renderer> ().sortingLayerName = "AnimalAbove";
			}
		}
	
		// Leaving "Middleground" while walking turns the animal toward x = 0: at x = -2 it faces
		// right, at x = 3 it faces left.
		if (collider == "Middleground" && !enter && currentState == AnimalManager.State.Walking) {
			if (transform.position.x < 0) {
				left = false;
			}
			else {
				left = true;
			}
			animator.SetBool ("left", left);
		}
	}
	
	void OnMouseDown()
	{
		// These are separate ifs, so one click can pass several. A non-king interactable animal
		// that is not walking passes the first and third, and the second too when playerNear; each
		// one fires the trigger and plays interactionSound.
		if (currentState != AnimalManager.State.Walking && interactAble) {
			if (!isKingAnimal || !playerNear) {
				animator.SetTrigger ("interaction");
				nextState = AnimalManager.State.Interaction;	
						
				interactionSound.Play ();
				walkingSound.Stop ();
				snowwalkingSound.Stop ();
			}				
		}
		
		if (currentState != AnimalManager.State.Walking && interactAble && !isKingAnimal && playerNear) {
			animator.SetTrigger ("interaction");
			nextState = AnimalManager.State.Interaction;	
			
			interactionSound.Play ();
		}

		if (interactAble && !isKingAnimal) {
			animator.SetTrigger ("interaction");
			nextState = AnimalManager.State.Interaction;	
			
			interactionSound.Play ();
		}
		
		// King animals need no interactAble here. With the player near, a conversation starts on
		// the KingCollider child; otherwise the player-interaction trigger fires.
		if (isKingAnimal && playerNear) {
			animator.SetTrigger ("charinteraction");
			GetComponentInChildren<KingCollider>().PlayConversation();
			nextState = AnimalManager.State.Interaction;

				// A new king sound starts only when all four are silent; Random.Range(0, 4) gives
				// 0 to 3, one for each sound.
				if (!interactionSound.isPlaying && !interactionSound2.isPlaying && !interactionSound3.isPlaying && !interactionSound4.isPlaying) {
					// random ett, kolla en via en int.
					KingSoundRandom = Random.Range(0, 4);
					if (KingSoundRandom == 0) {
						interactionSound.Play ();
					}
					if (KingSoundRandom == 1) {
						interactionSound2.Play ();
					}
					if (KingSoundRandom == 2) {
						interactionSound3.Play ();
					}
					if (KingSoundRandom == 3) {
						interactionSound4.Play ();
					}
				}
				
			} else if (isKingAnimal && !playerNear)
			{
				animator.SetTrigger ("playerinteraction");
				nextState = AnimalManager.State.Interaction;
				
				if (!interactionSound.isPlaying && !interactionSound2.isPlaying && !interactionSound3.isPlaying && !interactionSound4.isPlaying) {
				// random ett, kolla en via en int.
					KingSoundRandom = Random.Range(0, 4);
					if (KingSoundRandom == 0) {
						interactionSound.Play ();
					}
					if (KingSoundRandom == 1) {
						interactionSound2.Play ();
					}
					if (KingSoundRandom == 2) {
						interactionSound3.Play ();
					}
					if (KingSoundRandom == 3) {
						interactionSound4.Play ();
					}
				}
				
			}
				
		}
				
}
