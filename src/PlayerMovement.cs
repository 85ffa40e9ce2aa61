/*
 * Moves the player toward a target point or along a list of waypoints, plays surface footstep
 * sounds and reacts to named colliders. SetReachPoint or SetReachPointBerg set a normalized
 * moveDir and the walking animator bool. FixedUpdate then steps the transform while the animator
 * is in a walk-tagged state, and ends the walk when the player's collider contains reachPosition.
 * Footstep AudioSources are picked by the string that GameStateManager.Instance.GetCurrentLand(0)
 * returns, with ForestFS used inside the hub. Trigger and collision callbacks and the public
 * Collision method stop the walk, change the z depth, set water flags or start the fade back to
 * the hub, which Update then drives each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerMovement : MonoBehaviour {

	public Animator animator;

	/// <summary>
	/// Unit direction of travel, or zero when standing; FixedUpdate uses it both to move and to
	/// decide whether footsteps play.
	/// </summary>
	private Vector2 moveDir = Vector2.zero;
	/// <summary>
	/// Point whose containment in the player's collider ends the current leg of the walk.
	/// </summary>
	private Vector2 reachPosition;
	/// <summary>
	/// Set while the player is inside the "Above Middleground Collider" trigger; the "Animal" exit
	/// checks it before restoring depth.
	/// </summary>
	private bool entered = false;
	private bool saluted = false;
	/// <summary>
	/// True from SetReachPoint or SetReachPointBerg until arrival; footstep sources only start
	/// while it is set.
	/// </summary>
	private bool moving = false;
	
	public float speed;
	public Transform target;
	/// <summary>
	/// One-shot request: the next FixedUpdate clears movement and path mode, then resets this flag.
	/// </summary>
	private bool stop;
	
	public AudioSource CaveSandFS;
	public AudioSource DesertSandFS;
	public AudioSource ForestFS;
	public AudioSource KalhyggeFS;
	public AudioSource DirtFS;
	public AudioSource SnowFS;
	
	public bool snowwalking = false;
	
	/// <summary>
	/// Once a ReturnHub collision sets this, Update calls SceneFadeInOut.EndScene every frame.
	/// </summary>
	private bool BlackFade = false;
	
	/// <summary>
	/// Set while touching a HubGround-tagged trigger; it switches footsteps to ForestFS whatever
	/// the land.
	/// </summary>
	private bool inHub;

	public GameObject GotoThis;

	public bool FirstSit;
	
	public GameStateManager StartDoneScript;
	public GameObject PersistentBeing;

	public ForeverScr EternalScript;

	public GameObject Controller;

	void Start () {
		
		
		
		// Start needs a GameObject named Controller that carries ForeverScr; GameObject.Find
		// returns null otherwise, and the next line throws.
		Controller = GameObject.Find("Controller");
		EternalScript = Controller.GetComponent<ForeverScr>();
		
		FirstSit = EternalScript.EnterGame;

		
		// AudioListener.pause mutes all audio in the scene, not only this player's sources.
		if(EternalScript.SoundOff) 
		{
			AudioListener.pause = true;
	
		}
		else {
			AudioListener.pause = false;
		}

		// startGame mirrors ForeverScr.EnterGame so the animator can pick its opening state.
		if(FirstSit == false)
		{
		animator.SetBool(Animator.StringToHash("startGame"),false);
		}
		else {
		animator.SetBool(Animator.StringToHash("startGame"),true);
		}
		stop = false;
		moveDir = Vector2.zero;
		entered = false;
		
	}

	void Update () {
		// EndScene advances the fade by one step per call, so it must run every frame until it
		// reaches the hub load; the fader object is looked up again on each call.
		if(BlackFade == true)
		{
			GameObject ScreenFader = GameObject.Find("ScreenFader");
			ScreenFader.GetComponent<SceneFadeInOut>().EndScene();
		}
		
		// GetKey is true on every frame the key is held, so Quit may be called many times.
		if (Input.GetKey(KeyCode.Escape))
		{
			GameStateManager.Instance.Quit();
		}
	}

	void FixedUpdate() {
		if(stop)
		{
			moveDir = Vector2.zero;
			pathWalking = false;
			moving = false;
			stop = false;
		}
		if (moveDir != Vector2.zero) {
			
			// The isPlaying checks stop a source from restarting on each physics step. Barmark,
			// Berg and Mineral share DirtFS, and the inHub checks keep land sounds silent in the
			// hub.
			if(GameStateManager.Instance.GetCurrentLand(0)=="Cave" && (moving == true) && CaveSandFS.isPlaying == false && (inHub != true)) {
				CaveSandFS.Play();
			}
			if(GameStateManager.Instance.GetCurrentLand(0)=="Dessert" && (moving == true) && DesertSandFS.isPlaying == false && (inHub != true)) {
				DesertSandFS.Play();
			}
			if(GameStateManager.Instance.GetCurrentLand(0)=="Snow" && (moving == true) && SnowFS.isPlaying == false && (inHub != true)) {
				SnowFS.Play();
			}
			if(GameStateManager.Instance.GetCurrentLand(0)=="Skog" && (moving == true) && ForestFS.isPlaying == false && (inHub != true)) {
				ForestFS.Play();
			}
			if(GameStateManager.Instance.GetCurrentLand(0)=="Kalhygge" && (moving == true) && KalhyggeFS.isPlaying == false && (inHub != true)) {
				KalhyggeFS.Play();
			}
			if(GameStateManager.Instance.GetCurrentLand(0)=="Barmark" && (moving == true) && DirtFS.isPlaying == false && (inHub != true)) {
				DirtFS.Play();
			}
			if(GameStateManager.Instance.GetCurrentLand(0)=="Berg" && (moving == true) && DirtFS.isPlaying == false && (inHub != true)) {
				DirtFS.Play();
			}
			if(GameStateManager.Instance.GetCurrentLand(0)=="Mineral" && (moving == true) && DirtFS.isPlaying == false && (inHub != true)) {
				DirtFS.Play();
			}
			
			if(inHub == true && ForestFS.isPlaying == false && moving == true) {
				ForestFS.Play();
			}

			// Movement waits for a walk-tagged animator state, so nothing moves during the
			// transition into walking. moveDir has unit length and Time.deltaTime is the fixed
			// step here: with a 0.02 s step the player covers 0.02 units per call, one unit per
			// second.
			if(animator.GetCurrentAnimatorStateInfo(0).IsTag("walk")== true)
				transform.position += new Vector3(moveDir.x, moveDir.y, 0) * Time.deltaTime;


			// Arrival means the collider contains the target, not that the positions are equal, so
			// any step that lands inside the collider counts.
			if (GetComponent<Collider2D>().OverlapPoint(reachPosition)) {
				if (pathWalking) 
				{
					if (path.Count > 0)
					{
						// Waypoints are taken from the front of the list given to
						// SetReachPointBerg, and the direction is recomputed from the current
						// position, not from the previous waypoint.
						reachPosition = path[0];
						path.RemoveAt(0);

						Vector2 temp;
						temp.x = transform.position.x;
						temp.y = transform.position.y;
						
						moveDir = reachPosition - temp;
						moveDir.Normalize();
					}
					else
					{
						// Last waypoint reached. This branch does not stop DirtFS; the next
						// FixedUpdate sees a zero moveDir, and its else branch silences every
						// source.
						moveDir = Vector2.zero;
						animator.SetBool(Animator.StringToHash("walking"),false);
						
						pathWalking = false;
						moving = false;
						
						if(GameStateManager.Instance.GetCurrentLand(0)=="Cave") {
							CaveSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Dessert") {
							DesertSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Skog") {
							ForestFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Kalhygge") {
							KalhyggeFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Snow") {
							SnowFS.Stop();
						}
					}
				}
				else {
					// Arrival at the single target set by SetReachPoint.
					moveDir = Vector2.zero;
					
					animator.SetBool(Animator.StringToHash("walking"),false);
					moving = false;
					if(GameStateManager.Instance.GetCurrentLand(0)=="Cave") {
						CaveSandFS.Stop();
					}
					if(GameStateManager.Instance.GetCurrentLand(0)=="Dessert") {
						DesertSandFS.Stop();
					}
					if(GameStateManager.Instance.GetCurrentLand(0)=="Skog") {
						ForestFS.Stop();
					}
					if(GameStateManager.Instance.GetCurrentLand(0)=="Kalhygge") {
						KalhyggeFS.Stop();
					}
					if(GameStateManager.Instance.GetCurrentLand(0)=="Snow") {
						SnowFS.Stop();
					}

					// moving was just cleared, so this always runs, and it also stops DirtFS and
					// the hub's ForestFS.
					if(!moving) {

					ForestFS.Stop();
					DesertSandFS.Stop();
					CaveSandFS.Stop();
					KalhyggeFS.Stop();
					DirtFS.Stop();
					SnowFS.Stop();
					
				}

				}

			}
				// The 2D direction is mapped into the XZ plane so LookAt turns the player about
				// the vertical axis. For example, moveDir (1,0) faces +x and (0,1) faces +z.
				// Facing stays fixed while a sitting-tagged state plays.
				Vector3 lookDir = Vector3.zero;
				lookDir.z = moveDir.y;
				lookDir.x = moveDir.x;
				lookDir.Normalize();
				if(animator.GetCurrentAnimatorStateInfo(0).IsTag("sitting")== false)
					transform.LookAt(transform.position + lookDir);
				
			
		} 
		else
		{
			// With no direction set, every footstep source is kept silent.
			ForestFS.Stop();
			DesertSandFS.Stop();
			CaveSandFS.Stop();
			KalhyggeFS.Stop();
			DirtFS.Stop();
			SnowFS.Stop();
		}
		
	}

	/// <summary>
	/// Snaps the player to the lever position at z -5 with zero rotation, halts walking and
	/// silences footsteps, then fires turnon when on is true and turnoff otherwise.
	/// </summary>
	public void SetLever(bool on, bool off, Vector3 position) 
		{
		
			position.z = -5.0f;
			transform.position = position;
			transform.rotation = Quaternion.Euler( 0, 0, 0 );
			
			ForestFS.Stop();
			DesertSandFS.Stop();
			CaveSandFS.Stop();
			KalhyggeFS.Stop();
			DirtFS.Stop();
			SnowFS.Stop();
			
			moveDir = Vector2.zero;
			
			animator.SetBool(Animator.StringToHash("walking"),false);
			
			if(on)	
			{
			
				animator.SetTrigger(Animator.StringToHash("turnon"));
			
			}
			else {
			
				animator.SetTrigger(Animator.StringToHash("turnoff"));
			
			}
		
		}
		
		/// <summary>
		/// Same placement and halting as SetLever, followed by the turnoff trigger.
		/// </summary>
		public void SetLeverOff(bool off, bool on, Vector3 position) 
		{
			position.z = -5.0f;
			transform.position = position;
			transform.rotation = Quaternion.Euler( 0, 0, 0 );
			
			ForestFS.Stop();
			DesertSandFS.Stop();
			CaveSandFS.Stop();
			KalhyggeFS.Stop();
			DirtFS.Stop();
			SnowFS.Stop();
			
			moveDir = Vector2.zero;
			
			animator.SetBool(Animator.StringToHash("walking"),false);
			
			if(off)	
			{
			
				animator.SetTrigger(Animator.StringToHash("turnoff"));
			
			}
			else {
			
				animator.SetTrigger(Animator.StringToHash("turnoff"));
			
			}
		
		
		}

	/// <summary>
	/// Handles collider events reported by name from elsewhere; enter is true on entry and false on
	/// exit.
	/// </summary>
	public void Collision(string colliderName, bool enter){

		// Runs on both entry and exit. On exit, entered is set here and then cleared again by the
		// else branch below, leaving it false.
		if(colliderName == "Above Middleground Collider") {
			moveDir = Vector2.zero;
					animator.SetBool(Animator.StringToHash("walking"),false);

			entered = true;
		}
		// Halts the walk on both entry and exit.
		if(colliderName == "SpaceCollider") {
			moveDir = Vector2.zero;
					animator.SetBool(Animator.StringToHash("walking"),false);
		}
		if(enter == true){

			if(colliderName == "KingCollider") {
				
				// saluted is never cleared in this class, so the king stop and salute happen once
				// per instance.
				if(saluted == false) {
					moveDir = Vector2.zero;
					animator.SetBool(Animator.StringToHash("walking"),false);
					saluted = true;
					
					GetComponentInChildren<PlayerCollisionCheck>().salutemotion = true;

			if(GameStateManager.Instance.GetCurrentLand(0)=="Cave") {
							CaveSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Dessert") {
							DesertSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Skog") {
							ForestFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Kalhygge") {
							KalhyggeFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Snow") {
							SnowFS.Stop();
						}
				}
			}
			if(colliderName == "Above Middleground Collider") {
							moveDir = Vector2.zero;
					animator.SetBool(Animator.StringToHash("walking"),false);
				entered = true;
			}
			else if(colliderName == "Above Middleground") {
				// Entering these layers puts the player at z -2; leaving through OnTriggerExit2D
				// or the "Animal" exit returns it to z -5.
				Vector3 position = transform.position;
				
				position.z = -2.0f;

				transform.position = position;
			}
			else if(colliderName == "Middleground") {
				Vector3 position = transform.position;
				
				position.z = -2.0f;
				
				transform.position = position;
			}
			else if(colliderName == "AnimCol") {
				
				// Only the land footsteps stop here; moveDir is untouched, so walking continues.
				if(GameStateManager.Instance.GetCurrentLand(0)=="Cave") {
							CaveSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Dessert") {
							DesertSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Skog") {
							ForestFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Kalhygge") {
							KalhyggeFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Snow") {
							SnowFS.Stop();
						}

			}
			else if(colliderName == "ReturnHub" || colliderName == "ReturnHub2")
			{
			// Starts the per-frame EndScene calls in Update.
			BlackFade = true;
			
			}
		} 
		else {
			if(colliderName == "Above Middleground Collider") {
				entered = false;
			}
			else if(colliderName == "Above Middleground") {
				Vector3 position = transform.position;
				
				transform.position = position;
			}
			else if(colliderName == "Animal" && entered == false) {
				Vector3 position = transform.position;
				
				position.z = -5.0f;
				
				transform.position = position;
			}
		}
	}
	
	/// <summary>
	/// Puts the player at z 0, keeping x and y.
	/// </summary>
	public void AnimalCol(float z) {

		float newZ = 0.0f;
		Vector3 position = transform.position;
		position.z = newZ;

		transform.position = position;
	}

	void OnTriggerEnter2D (Collider2D collider) { 

			// Water changes the texture and the animator only in the Cave and Dessert lands;
			// TextureSwitch is looked up on a child on each call.
			if (collider.tag == "Water" && GameStateManager.Instance.GetCurrentLand(0)=="Cave") {
				GetComponentInChildren<TextureSwitch>().Cavewater = true;
				animator.SetBool(Animator.StringToHash("water"),true);
			}
			
			if (collider.tag == "Water" && GameStateManager.Instance.GetCurrentLand(0)=="Dessert") {
				GetComponentInChildren<TextureSwitch>().Desertwater = true;
				animator.SetBool(Animator.StringToHash("water"),true);
			}
		// Whether or not entered was already set, touching this trigger halts the walk and
		// silences land footsteps.
		if(collider.name == "Above Middleground Collider" && entered == false) {
			moveDir = Vector2.zero;
			animator.SetBool(Animator.StringToHash("walking"),false);
			entered = true;
			if(GameStateManager.Instance.GetCurrentLand(0)=="Cave") {
							CaveSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Dessert") {
							DesertSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Skog") {
							ForestFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Kalhygge") {
							KalhyggeFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Snow") {
							SnowFS.Stop();
						}
		}
		if(collider.name == "Above Middleground Collider" && entered == true) {						
			moveDir = Vector2.zero;
			animator.SetBool(Animator.StringToHash("walking"),false);
			entered = true;
			if(GameStateManager.Instance.GetCurrentLand(0)=="Cave") {
							CaveSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Dessert") {
							DesertSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Skog") {
							ForestFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Kalhygge") {
							KalhyggeFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Snow") {
							SnowFS.Stop();
						}
		}
		if(collider.name == "Above Middleground") {
			Vector3 position = transform.position;
			position.z = -2.0f;
			transform.position = position;
				}
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		// Solid contact with this collider ends the walk; moving stays set, but the zero moveDir
		// keeps FixedUpdate from moving or playing steps.
		if(collision.collider.name == "Above Middleground Collider") {
			moveDir = Vector2.zero;
			animator.SetBool(Animator.StringToHash("walking"),false);
			
			if(GameStateManager.Instance.GetCurrentLand(0)=="Cave") {
							CaveSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Dessert") {
							DesertSandFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Skog") {
							ForestFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Kalhygge") {
							KalhyggeFS.Stop();
						}
						if(GameStateManager.Instance.GetCurrentLand(0)=="Snow") {
							SnowFS.Stop();
						}
		}
	}

	void OnCollisionStay2D(Collision2D collision)
	{
		// Repeats on every physics step while touching, so a new target that points into the
		// collider is cancelled on the next step.
		if(collision.collider.name == "Above Middleground Collider") {

			moveDir = Vector2.zero;
			animator.SetBool(Animator.StringToHash("walking"),false);
		}
	}
	
	void OnTriggerStay2D(Collider2D other) {
        // Reasserted on every step so the water state holds while the player stays in water.
        if (other.tag == "Water" && GameStateManager.Instance.GetCurrentLand(0)=="Cave") {
				GetComponentInChildren<TextureSwitch>().Cavewater = true;
				animator.SetBool(Animator.StringToHash("water"),true);
			}
			
			if (other.tag == "Water" && GameStateManager.Instance.GetCurrentLand(0)=="Dessert") {
				GetComponentInChildren<TextureSwitch>().Desertwater = true;
				animator.SetBool(Animator.StringToHash("water"),true);
			}
			// inHub is set here and not cleared anywhere in this class, so it stays true for this
			// instance.
			if(other.tag == "HubGround") {
				inHub = true;
				
			}
			

	}
	
	void OnTriggerExit2D (Collider2D collider) { 
	// Leaving water in Cave or Dessert clears the texture flag and the animator water bool.
	if(collider.tag == "Water" && GameStateManager.Instance.GetCurrentLand(0)=="Cave") {
				GetComponentInChildren<TextureSwitch>().Cavewater = false;
				animator.SetBool(Animator.StringToHash("water"),false);
			}
			
			if (collider.tag == "Water" && GameStateManager.Instance.GetCurrentLand(0)=="Dessert") {
				GetComponentInChildren<TextureSwitch>().Desertwater = false;
				animator.SetBool(Animator.StringToHash("water"),false);
			}
			
		if(collider.name == "Above Middleground Collider" && entered == true) {
			entered = false;
		}
		// Leaving Middleground halts the walk.
		if(collider.name == "Middleground") {
			moveDir = Vector2.zero;
			animator.SetBool(Animator.StringToHash("walking"),false);
		}
		if(collider.name == "Above Middleground") {
			Vector3 position = transform.position;
			position.z = -5.0f;
			transform.position= position;
			}
	}

	/// <summary>
	/// Starts a straight walk to reachPoint. pathWalking is left as it is, so if a path walk is
	/// under way, arriving here resumes the remaining waypoints.
	/// </summary>
	public void SetReachPoint(Vector2 reachPoint) 
		{

			reachPosition = reachPoint;
			Vector2 temp;
			temp.x = transform.position.x;
			temp.y = transform.position.y;
			moveDir = reachPosition - temp;
			// Normalize leaves a zero vector at zero, so a target at the current position produces
			// no movement.
			moveDir.Normalize();
			
			animator.SetBool(Animator.StringToHash("walking"),true);
			
			moving = true;
		
		}
		
	/// <summary>
	/// Remaining waypoints. This holds the caller's own list, which is emptied as the walk goes on.
	/// </summary>
	private List<Vector2> path;
	private bool pathWalking = false;
	/// <summary>
	/// Starts a multi-point walk. With [(1,0),(2,0)], the first leg targets (1,0) and leaves
	/// [(2,0)]; arrival there pops (2,0), and the next arrival, with an empty list, stops the walk.
	/// An empty list changes nothing.
	/// </summary>
	public void SetReachPointBerg(List<Vector2> ppath) 
		{
		path = ppath;
		if (path.Count > 0)
		{
			reachPosition = path[0];
			path.RemoveAt(0);

			// move stuff
			Vector2 temp;
			temp.x = transform.position.x;
			temp.y = transform.position.y;
			
			moveDir = reachPosition - temp;
			moveDir.Normalize();
			animator.SetBool(Animator.StringToHash("walking"),true);
				
			
			pathWalking = true;

			moving = true;
			
		}
		}
	}
