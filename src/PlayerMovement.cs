/*
 * Drives player one's character. Each frame Update keeps it on the field, runs down short lockout
 * timers, moves and turns it from h and v, and then either lets it kick the ball it carries or try
 * a tackle to steal it. The ball counts as held while it is parented to this transform. Catching
 * (checkCatch, OnTriggerEnter, OnTriggerStay) sets that parent and makes the ball kinematic, while
 * kicks and steals clear it and hand the ball back to physics. checkMulti reads a touch zone that
 * charges the kick force while held and fires on release.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class PlayerMovement : MonoBehaviour
{
	public bool kicked;
	/// <summary>
	/// Lerp factor per second used in Rotating; at 30 and 60 fps each frame moves half way to the
	/// target facing.
	/// </summary>
	public float turnSmoothing = 30f;
	public float speedDampTime = 0.1f;
	/// <summary>
	/// Units per second at full input in MovementManagement.
	/// </summary>
	public float speed = 3f;
	/// <summary>
	/// Force applied on a kick. It is reset to 30 on catch and whenever the kick zone is untouched,
	/// gains 1 per held frame in AdjustSpeed, and is capped at maxSpeed.
	/// </summary>
	public float spyrioGreitis = 30f;
	private GameObject ball;
	private GameObject opponent;
	private GameObject p1;
	public float maxSpeed = 60f;
	private Vector3 movement;
	/// <summary>
	/// Seconds since the last kick, counted up to 0.1 in Update; trigger catches need at least 0.1,
	/// so a kicked ball is not re-caught at once.
	/// </summary>
	private float inactiveCatch = 0.1f;
	/// <summary>
	/// Seconds isDown lasts before Update clears it; guliTime accumulates toward it.
	/// </summary>
	public float gulejimoIlgis = 1f;
	private float guliTime = 0f;
	/// <summary>
	/// Only cleared in this class; while true Update skips movement, kicking and tackling, and no
	/// catch happens.
	/// </summary>
	public bool isDown = false;
	/// <summary>
	/// h and v are the input axes passed to MovementManagement; both zero means standing still.
	/// </summary>
	public float h;
	public float v;
	public Rect button;
	/// <summary>
	/// Set after a kick or tackle; Update clears it once more than 0.001 s has accumulated, so in
	/// practice it lasts about one frame.
	/// </summary>
	private bool catchInactive = false;
	private float inactiveTime = 0f;
	/// <summary>
	/// Successful steals; achievements unlock when it equals exactly 10 and 20.
	/// </summary>
	public int steals;
	/// <summary>
	/// Filled from this object's AudioSources; indices 0, 2 and 3 are played, so at least four are
	/// needed.
	/// </summary>
	public AudioSource[] garsai;
	
	// Use this for initialization
	void Start()
	{
		inactiveCatch = 0.1f;
		steals = 0;
		garsai = GetComponents<AudioSource> ();
		// Ring and arrow stay hidden until the ball is caught.
		Refs.Instance.ziedas1OBJ.GetComponent<Renderer> ().enabled = false;
		button = new Rect (Screen.width - 200, Screen.height - 200, 200, 200);	
		ball = Refs.Instance.ballOBJ;
		p1 = Refs.Instance.p1OBJ;
		opponent = Refs.Instance.opponentOBJ;
		Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// Runs only while this player does not hold the ball.
	/// </summary>
	void checkTackle()
	{
		// checkMulti is true on the frame a kick-zone touch ends; the sound plays only if the musa
		// clip is not already running.
		if(checkMulti())
		{
			if(ball.transform.parent != transform && !transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"musa"))
			{
				Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[2]);
			}
			HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"musa");
		}
		// A steal needs the opponent within 1.48 units, no catch lockout, the opponent not down in
		// either control script, and the kick-zone release.
		if(ball.transform.parent != transform && Vector3.Distance(transform.position, opponent.transform.position) < 1.48f && !catchInactive && !opponent.GetComponent<OpponentMovement>().isDown && !opponent.GetComponent<PlayerTwo>().isDown && checkMulti())
		{
			Refs.Instance.ziedas2OBJ.GetComponent<Renderer> ().enabled = false;
			Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton;
			// Random.Range with ints excludes the maximum, so the falling clip is variant 1 or 2.
			opponent.transform.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 +"krenta"+Random.Range(1,3));
			Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
			// An enabled Player2Joystick means a second human controls the opponent; otherwise
			// OpponentMovement does, and its shot state is cleared too.
			if(Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled)
			{
				opponent.GetComponent<PlayerTwo>().isDown = true;
				Refs.Instance.rodykle2OBJ.transform.GetComponent<Renderer>().enabled = false;
			}
			else
			{
				opponent.GetComponent<OpponentMovement>().isDown = true;
				opponent.GetComponent<OpponentMovement>().preShoot = false;
				opponent.GetComponent<OpponentMovement>().shootDelayCounter = 0f;
				opponent.GetComponent<OpponentMovement>().preShoot = false;
				opponent.GetComponent<OpponentMovement>().trukdo = false;
			}
			Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[3]);
			// The ball is parented to someone other than this player (checked above), so it is
			// knocked loose and the steal counts.
			if(ball.transform.parent != null)
			{
				steals++;
				if(steals == 10)
				{
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_STEALS_10", true);
				}
				if(steals == 20)
				{
					Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_STEALS_20", true);
				}
				Prime31.PlayGameServices.submitScore("fb_tt", 1, string.Empty);
				ball.GetComponent<TrailRenderer>().enabled = false;
				ball.GetComponent<TrailRenderer>().time = 0f;
				ball.transform.GetChild(1).GetComponent<Collider>().enabled = true;
				ball.transform.parent = null;
				ball.transform.rotation = transform.rotation;
				ball.GetComponent<Collider>().enabled = true;
				ball.GetComponent<Rigidbody>().isKinematic = false;
				ball.GetComponent<Collider>().isTrigger = true;
				ball.GetComponent<Rigidbody>().maxAngularVelocity = 20;
				// Blends both facings: if both face +z, forceVec is (0,0,1) and the base push is
				// 30/1.5 = 20. Facing each other head-on sums to zero, and the normalized result
				// gives no push.
				Vector3 forceVec = (transform.forward + opponent.transform.forward).normalized;
				ball.GetComponent<Rigidbody>().AddForce(forceVec*spyrioGreitis/1.5f, ForceMode.Force);
				ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right*500f);
			}
			catchInactive = true;
			// checkCatch does not test catchInactive, so a freed ball already within 1.2 units is
			// taken at once.
			checkCatch();
		}
	}
	
	/// <summary>
	/// Proximity catch: the ball must be loose, within 1.2 units, the game running and this player
	/// up. The ball is held kinematic with colliders off, at local (0, -0.25, 0.35), so physics
	/// cannot push it while carried.
	/// </summary>
	void checkCatch()
	{
		if(Vector3.Distance(transform.position, ball.transform.position) < 1.2f && ball.transform.parent == null && !ball.GetComponent<Ball>().gameOver && !isDown )
		{
			ball.GetComponent<TrailRenderer>().enabled = true;
			ball.GetComponent<TrailRenderer>().time = 0f;
			ball.GetComponent<Collider>().isTrigger = false;
			ball.GetComponent<Rigidbody>().isKinematic = true;
			ball.GetComponent<Collider>().enabled = false;
			ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;
			Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = true;
			Refs.Instance.rodykle1OBJ.transform.localScale = new Vector3(195f, 195f, 195f);
			if(!Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
			{
				Refs.Instance.KickBar.SetActive(true);
			}
			ball.transform.parent = transform;
			ball.transform.localPosition = new Vector3(0f, -0.25f, 0.35f);
			ball.transform.localRotation = Quaternion.identity;
			spyrioGreitis = 30f;
			Refs.Instance.ziedas1OBJ.GetComponent<Renderer> ().enabled = true;
		}
	}
	
	void Update()
	{	
		// Counts up only after checkKick sets it to 0, and stops at the first value at or above
		// 0.1.
		if(inactiveCatch < 0.1f)
		{
			inactiveCatch += Time.deltaTime;
		}
		// Keeps the player inside x in [-8, 8] and z in [-6, 6].
		transform.position = new Vector3(Mathf.Clamp(transform.position.x, -8f, 8f), transform.position.y, Mathf.Clamp(transform.position.z, -6f, 6f));

		if(catchInactive)
		{
			transform.GetComponentInChildren<Animation>().Stop(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"bega");
			inactiveTime += Time.deltaTime;
			if(inactiveTime > 0.001f)
			{
				inactiveTime = 0f;
				catchInactive = false;
			}
		}
		if(isDown)
		{
			guliTime += Time.deltaTime;
			// With the default gulejimoIlgis of 1, the player stays down just over one second.
			if(guliTime > gulejimoIlgis)
			{
				guliTime = 0;
				isDown = false;
			}
		}
		// Movement runs before kick or tackle, so the ball's release uses this frame's facing.
		if(!ball.GetComponent<Ball>().gameOver&& !isDown) 
		{		
			MovementManagement(h,v);
			if(ball.transform.parent == transform)
			{
				checkKick();
			}
			else
			{
				checkTackle();
			}
			
		}
	}
	


	/// <summary>
	/// Charges the kick for each frame the zone is held while carrying. From 30 the force reaches
	/// 60 after 30 frames, the kick bar fill (+0.039) reaches 1 after 26 frames, and the arrow
	/// grows from 195 to its 450 cap after 26 frames.
	/// </summary>
	void AdjustSpeed()
	{
		if(ball.transform.parent == transform)
		{
			spyrioGreitis++;
			Refs.Instance.rodykle1OBJ.transform.localScale = new Vector3(Mathf.Min(Refs.Instance.rodykle1OBJ.transform.localScale.x+10f, 450f), Mathf.Min(Refs.Instance.rodykle1OBJ.transform.localScale.y+10f, 450f), Mathf.Min(Refs.Instance.rodykle1OBJ.transform.localScale.z+10f, 450f));
			Refs.Instance.KickBar.transform.GetChild(0).GetChild(1).localScale = new Vector3(Mathf.Min(1f, Refs.Instance.KickBar.transform.GetChild(0).GetChild(1).localScale.x+0.039f), 1f, 1f);
			if(spyrioGreitis >= maxSpeed)
			{
				spyrioGreitis = maxSpeed;
			}
		}
	}
	
	/// <summary>
	/// The kick zone is the bottom half of the screen: the right third in single player, the left
	/// third when Player2Joystick is enabled. Screen sizes are ints, so 2*Screen.width/3 truncates,
	/// for example 1280 gives 853. Touches are checked in index order, and the first one in the
	/// zone decides. A release or cancel returns true; a held touch shows the pressed texture,
	/// charges and returns false.
	/// </summary>
	bool checkMulti()
	{
			if(!Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled)
			{

				if (Input.touchCount>0)
				{
					for(int j=0;j<Input.touchCount;j++)
					{
						if(j >= Input.touchCount)
						{
							j = 0;
						}
						if (Input.GetTouch(j).position.x > (2*Screen.width/3) && Input.GetTouch(j).position.y < (Screen.height/2) && Input.GetTouch(j).phase == TouchPhase.Ended || 
						    Input.GetTouch(j).position.x > (2*Screen.width/3) && Input.GetTouch(j).position.y < (Screen.height/2) && Input.GetTouch(j).phase == TouchPhase.Canceled)
						{
							return true;
						}
						if (Input.GetTouch(j).position.x > (2*Screen.width/3) && Input.GetTouch(j).position.y < (Screen.height/2) && Input.GetTouch(j).phase == TouchPhase.Began || 
						    Input.GetTouch(j).position.x > (2*Screen.width/3) && Input.GetTouch(j).position.y < (Screen.height/2) && Input.GetTouch(j).phase == TouchPhase.Moved || 
						    Input.GetTouch(j).position.x > (2*Screen.width/3) && Input.GetTouch(j).position.y < (Screen.height/2) && Input.GetTouch(j).phase == TouchPhase.Stationary)
						{
							
							Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButtonDown;
							AdjustSpeed();
							return false;
						}
					}
		    	}
			}
			else
			{
				if (Input.touchCount>0)
				{
					for(int j=0;j<Input.touchCount;j++)
					{
						if(j >= Input.touchCount)
						{
							j = 0;
						}
						if (Input.GetTouch(j).position.x < (Screen.width/3) && Input.GetTouch(j).position.y < (Screen.height/2) && Input.GetTouch(j).phase == TouchPhase.Ended || 
						    Input.GetTouch(j).position.x < (Screen.width/3) && Input.GetTouch(j).position.y < (Screen.height/2) && Input.GetTouch(j).phase == TouchPhase.Canceled)
						{
							return true;
						}
						if (Input.GetTouch(j).position.x < (Screen.width/3) && Input.GetTouch(j).position.y < (Screen.height/2) && Input.GetTouch(j).phase == TouchPhase.Began || 
						    Input.GetTouch(j).position.x < (Screen.width/3) && Input.GetTouch(j).position.y < (Screen.height/2) && Input.GetTouch(j).phase == TouchPhase.Moved || 
						    Input.GetTouch(j).position.x < (Screen.width/3) && Input.GetTouch(j).position.y < (Screen.height/2) && Input.GetTouch(j).phase == TouchPhase.Stationary)
						{
							
							Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButtonDown1;
							AdjustSpeed();
							return false;
						}
					}
				}
				
			}
		// Reached only when no touch is in the zone, so lifting or sliding out of it drops the
		// charge back to 30 and resets the arrow and bar.
		if(Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled)
		{
			Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton1;
		}
		else
		{
			Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton;
		}
		Refs.Instance.rodykle1OBJ.transform.localScale = new Vector3(195f, 195f, 195f);
		Refs.Instance.KickBar.transform.GetChild(0).GetChild(1).transform.localScale = new Vector3(0f, 1f, 1f);
		spyrioGreitis = 30f;
		return false;
		
	}

	void checkKick()
	{
		// Fires on release only while carrying and outside the catch lockout.
		if(checkMulti() && ball.transform.parent == transform && !catchInactive)
		{
			// Starts the 0.1 s window in which OnTriggerEnter and OnTriggerStay ignore the ball.
			inactiveCatch = 0f;
			if(!transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"musa"))
			{
				Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[0]);
			}
			if(Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled)
			{
				Tags.badLuck = false;
				Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton1;
			}
			else
			{
				Tags.badLuck = true;
				Refs.Instance.b1OBJ.GetComponent<GUITexture>().texture = Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().kickButton;
			}
			HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"musa");
			ball.GetComponent<TrailRenderer>().enabled = true;
			ball.GetComponent<TrailRenderer>().time = 0.4f;
			// Nudges the ball from the carry offset 0.35 to 0.45 before unparenting.
			ball.transform.localPosition = new Vector3(0f, -0.25f, 0.45f);
			Refs.Instance.KickBar.SetActive(false);
			ball.transform.parent = null;
			ball.transform.GetChild(1).GetComponent<Collider>().enabled = true;
			Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
			// Matches the ball to the player's facing so ball.transform.forward is the kick
			// direction for AddForce below. The force is spyrioGreitis, between 30 and 60.
			ball.transform.rotation = transform.rotation;
			ball.GetComponent<Collider>().enabled = true;
			ball.GetComponent<Rigidbody>().isKinematic = false;
			ball.GetComponent<Collider>().isTrigger = true;
			ball.GetComponent<Rigidbody>().maxAngularVelocity = 60;
			ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * spyrioGreitis, ForceMode.Force);
			ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right*500f);
			catchInactive = true;
			Refs.Instance.ziedas1OBJ.GetComponent<Renderer> ().enabled = false;
		}
	}
	
	/// <summary>
	/// Mass is 100 while moving and 10000 while idle, so collisions barely shove a standing player.
	/// </summary>
	void MovementManagement(float horizontal, float vertical)
	{
		if (horizontal != 0f || vertical != 0f)
		{
			GetComponent<Rigidbody>().mass = 100;
			if(!catchInactive && !transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"musa"))
			{
				HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"bega");
			}
			movement = new Vector3(horizontal , 0 , vertical);
			// Translate works in local space by default, so the world-space input is converted
			// first. The player then moves along the stick direction whatever way it faces, at
			// speed * |input| units per second.
			movement = transform.InverseTransformDirection(movement);
			transform.Translate(movement * speed * Time.deltaTime);
			Rotating(horizontal, vertical);
			if(ball.transform.parent == transform)
			{
				// Spins the carried ball 20 degrees per frame about its x axis.
				ball.transform.Rotate(Vector3.right, 20f);
			}
		}
		else
		{
			GetComponent<Rigidbody>().mass = 10000;
			if(!catchInactive && !transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"musa"))
			{
				// Random.Range(1,4) picks idle variant 1, 2 or 3; HandleAnimations keeps a running
				// idle from being restarted.
				HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"stovi"+Random.Range(1,4));
			}
		}
		// Keeps p1 above the player at height 2.2, 0.2 ahead in z.
		p1.transform.position = new Vector3(transform.position.x, 2.2f, transform.position.z+0.2f);
		
	}
	
	/// <summary>
	/// Only called with nonzero input, so LookRotation never gets a zero vector. Quaternion.Lerp
	/// clamps its factor, so a long frame snaps straight to the target.
	/// </summary>
	void Rotating(float horizontal, float vertical)
	{
		Vector3 targetDirection = new Vector3(horizontal, 0, vertical);
		Quaternion targetRotation = Quaternion.LookRotation(targetDirection, Vector3.up);
		Quaternion newRotation = Quaternion.Lerp(GetComponent<Rigidbody>().rotation, targetRotation,
		                                         turnSmoothing * Time.deltaTime);
		GetComponent<Rigidbody>().MoveRotation(newRotation);
	}
	
	void HandleAnimations(string anim)
	{
		// Idle names (containing stovi, any case) crossfade only when none of the three idle clips
		// is playing, so picking a random variant each frame does not restart the idle. Any other
		// clip crossfades in 0.1 s at once.
		if(Regex.IsMatch(anim, "stovi", RegexOptions.IgnoreCase))
		{
		if(!transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"stovi1") && 
		   !transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"stovi2") && 
		   !transform.GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero +"stovi3")){
			transform.GetComponentInChildren<Animation>().CrossFade(anim, 0.1f);}}
		else
		{
			transform.GetComponentInChildren<Animation>().CrossFade(anim, 0.1f);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Unlike checkCatch, this also requires no catch lockout and at least 0.1 s since this
		// player's own kick.
		if(other.gameObject == ball && ball.transform.parent == null && !ball.GetComponent<Ball>().gameOver && !isDown && !catchInactive && inactiveCatch >= 0.1f && ball.transform.parent == null)
		{
			if(!Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
			{
				Refs.Instance.KickBar.SetActive(true);
			}
			ball.GetComponent<TrailRenderer>().enabled = true;
			ball.GetComponent<TrailRenderer>().time = 0f;
			ball.GetComponent<Collider>().isTrigger = false;
			ball.GetComponent<Rigidbody>().isKinematic = true;
			ball.GetComponent<Collider>().enabled = false;
			ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;
			Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = true;
			Refs.Instance.rodykle1OBJ.transform.localScale = new Vector3(195f, 195f, 195f);
			ball.transform.parent = transform;
			ball.transform.localPosition = new Vector3(0f, -0.25f, 0.35f);
			ball.transform.localRotation = Quaternion.identity;
			spyrioGreitis = 30f;
			Refs.Instance.ziedas1OBJ.GetComponent<Renderer> ().enabled = true;
		}
	}

	void OnTriggerStay(Collider other)
		{
			// Repeats the trigger catch each physics step, so a ball still inside the trigger when
			// the lockout ends is caught without re-entering.
			if(other.gameObject == ball && ball.transform.parent == null && !ball.GetComponent<Ball>().gameOver && !isDown && !catchInactive && inactiveCatch >= 0.1f && ball.transform.parent == null)
			{
				if(!Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel)
				{
					Refs.Instance.KickBar.SetActive(true);
				}
				ball.GetComponent<TrailRenderer>().enabled = true;
				ball.GetComponent<TrailRenderer>().time = 0f;
				ball.GetComponent<Collider>().isTrigger = false;
				ball.GetComponent<Rigidbody>().isKinematic = true;
				ball.GetComponent<Collider>().enabled = false;
				ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;
				Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = true;
				Refs.Instance.rodykle1OBJ.transform.localScale = new Vector3(195f, 195f, 195f);
				ball.transform.parent = transform;
				ball.transform.localPosition = new Vector3(0f, -0.25f, 0.35f);
				ball.transform.localRotation = Quaternion.identity;
				spyrioGreitis = 30f;
				Refs.Instance.ziedas1OBJ.GetComponent<Renderer> ().enabled = true;
			}
		}
	
}
