/*
 * Runs a computer-controlled opponent that chases the ball or whoever holds it, picks up a loose
 * ball on contact, sometimes takes it from the player by knocking them down, carries it to a
 * random point and kicks it after a delay. Start caches scene objects from Refs and hides the
 * markers. Each Update clamps the position, runs recovery from isDown, runs the preShoot kick
 * countdown and then moves the opponent. OnTriggerEnter and checkCatch use the same grab steps,
 * and reaching targetPos while holding the ball sets preShoot. This class only clears isDown and
 * only sets trukdo false, never true.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class OpponentMovement : MonoBehaviour {
	
	public float turnSmoothing = 30f;	
	public float speedDampTime = 0.1f;	
	/// <summary>
	/// Speed in units per second for MoveTowards as speed * Time.deltaTime; at 3.0 and 60 fps one
	/// frame moves 0.05 units.
	/// </summary>
	public float speed = 3.0f;
	
	private GameObject ball;
	private GameObject p2;
	private GameObject player;
	
	/// <summary>
	/// Point the opponent walks to while carrying the ball; getting within 0.1 of it while holding
	/// the ball starts preShoot.
	/// </summary>
	private Vector3 targetPos;
	/// <summary>
	/// Used only as the facing before a kick: x -8.5, z random in [-2, 2].
	/// </summary>
	private Vector3 finalPos;
	/// <summary>
	/// Seconds spent in isDown, compared against gulejimoIlgis.
	/// </summary>
	private float guliTime = 0;
	/// <summary>
	/// Kick force, replaced with a value in [50, 60) on each kick; a steal uses a third less, so 55
	/// gives about 36.7.
	/// </summary>
	public float spyrioGreitis = 30f;
	public bool preShoot = false;
	public float shootDelay = 0.5f;
	public float shootDelayCounter = 0;
	public bool isDown = false;
	public float gulejimoIlgis = 1.0f;
	
	/// <summary>
	/// When true during preShoot, the pending kick is cancelled and the opponent walks on with the
	/// ball.
	/// </summary>
	public bool trukdo = false;
	
	/// <summary>
	/// Collider enabled only while preShoot is running.
	/// </summary>
	private Transform kryptiesTrigger;
	
	/// <summary>
	/// Blocks both the trigger catch and the steal right after a kick or steal; Update clears it.
	/// </summary>
	private bool catchInactive = false;
	private float inactiveTime = 0;
	
	/// <summary>
	/// Filled in Start from every AudioSource on this object; indices 0, 2 and 3 are used, so at
	/// least four are needed.
	/// </summary>
	public AudioSource[] garsai;
	
	void Start(){
		garsai = GetComponents<AudioSource>();
		Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
		
		kryptiesTrigger = Refs.Instance.spyrisOBJ.transform;
		kryptiesTrigger.GetComponent<Collider>().enabled = false;
		ball = Refs.Instance.ballOBJ;
		
		Refs.Instance.rodykle2OBJ.transform.GetComponent<Renderer>().enabled = false;
		
		p2 = Refs.Instance.p2OBJ;
		player = Refs.Instance.playerOBJ;
		p2.transform.GetComponent<Renderer>().enabled = false;
		
		
		
		transform.LookAt(new Vector3(ball.transform.position.x, 0.5f, ball.transform.position.z));
	}
	
	/// <summary>
	/// Same grab as OnTriggerEnter but by distance under 1.2 and without the catchInactive test;
	/// after a steal it can take the freed ball at once.
	/// </summary>
	void checkCatch(){
			if (Vector3.Distance(transform.position, ball.transform.position) < 1.2f && ball.transform.parent == null && !ball.GetComponent<Ball>().gameOver && !isDown)
			{
				ball.GetComponent<TrailRenderer>().enabled = true;
				ball.GetComponent<TrailRenderer>().time = 0.0f;
				// Heavy while carrying; set back to 100 on a kick or when isDown ends.
				GetComponent<Rigidbody>().mass = 1000;
				
				targetPos = new Vector3(-Random.Range(4.0f, 5.0f), 0.5f, Random.Range(-5.0f, 5.0f));
				
				// The ball is made kinematic with its own and child-1 colliders off so it rides
				// rigidly with its new parent.
				ball.GetComponent<Collider>().isTrigger = false;
				ball.GetComponent<Rigidbody>().isKinematic = true;
				ball.GetComponent<Collider>().enabled = false;
				ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;
				
				ball.transform.parent = transform;
				ball.transform.localPosition = new Vector3(0, -0.25f, 0.35f);
				ball.transform.localRotation = Quaternion.identity;
				
				Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = true;
			}
	}
	
	void Update () {
		// Keeps x in [-8, 8] and z in [-6, 6] before any other logic this frame.
		transform.position = new Vector3(Mathf.Clamp(transform.position.x, -8f, 8f), transform.position.y, Mathf.Clamp(transform.position.z, -6f, 6f));
		
			// This check comes before the kick below, so a flag set there survives the frame and
			// is cleared on the next Update once more than 0.001 s has gone by.
			if (catchInactive){
						inactiveTime += Time.deltaTime;
						if (inactiveTime > 0.001f)
						{
							inactiveTime = 0;
							catchInactive = false;
						}
			}
		if (isDown){
				guliTime += Time.deltaTime;
				
				if (guliTime > gulejimoIlgis){
					GetComponent<Rigidbody>().mass = 100;
					isDown = false;
					guliTime = 0;
					checkCatch();
				}
			}
		
		// While the ball is held at the kick point, waits shootDelay seconds, about 30 frames at
		// 0.5 s and 60 fps, then kicks.
		if (preShoot){
			kryptiesTrigger.GetComponent<Collider>().enabled = true;
			if (!trukdo)
			{
					// The name contains "stovi", so HandleAnimations leaves a running idle clip
					// alone instead of restarting it every frame.
					HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi" + Random.Range(1, 4));
					shootDelayCounter += Time.deltaTime;
					if (shootDelayCounter > shootDelay)
					{
						// The sound plays only when neither source 0 nor source 2 is already
						// playing.
						if (!garsai[0].isPlaying && !garsai[2].isPlaying)
						Sounds.manager.GetComponent<Sounds>().PlayOnce(garsai[0]);
						Tags.badLuck = false;
					
						HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa");
						
						
						
						catchInactive = true;
						ball.GetComponent<TrailRenderer>().time = 0.4f;
						ball.GetComponent<TrailRenderer>().enabled = true;  
						shootDelayCounter = 0;
						GetComponent<Rigidbody>().mass = 100;
						
						// The next carry target is set now, x in [-6, -5] and z in [-4, 4].
						targetPos = new Vector3(-Random.Range(5.0f, 6.0f), 0.5f, Random.Range(-4.0f, 4.0f));
						
						// The offset is reset while the ball is still parented, and then it is
						// unparented. Copying this rotation makes ball.forward the finalPos facing
						// that the force below uses.
						ball.transform.localPosition = new Vector3(0, -0.25f, 0.35f);
						ball.transform.GetChild(1).GetComponent<Collider>().enabled = true;
						ball.transform.parent = null;
						ball.transform.rotation = transform.rotation;
						ball.GetComponent<Collider>().enabled = true;
						ball.GetComponent<Rigidbody>().isKinematic = false;
						ball.GetComponent<Collider>().isTrigger = true;	
						ball.GetComponent<Rigidbody>().maxAngularVelocity = 20;
						spyrioGreitis = Random.Range(50f, 60f);
						ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * spyrioGreitis);
						ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * 500);
						Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
						
						preShoot = false;
					}
			}
			else
			{
				// The kick is cancelled: the ball stays parented and a new carry target is chosen.
				kryptiesTrigger.GetComponent<Collider>().enabled = false;
				
				targetPos = new Vector3(-Random.Range(4.0f, 5.0f), 0.5f, Random.Range(-5.0f, 5.0f));
				shootDelayCounter = 0;
				preShoot = false;
				trukdo = false;
			}
		}
		
		
		// Movement runs only while the game is not over, the opponent is not down and no kick is
		// pending; otherwise the idle clip plays unless down.
		if (!ball.GetComponent<Ball>().gameOver && !isDown && !preShoot){
		if (!GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa"))
			HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "bega");
		
			transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
			
			
			if (ball.transform.parent != transform){
				
				// Steal: the ball is held by another object within 1.4 units, the player is not
				// down, and a roll above 900 of 1000 gives about a 10% chance per frame.
				if (ball.transform.parent != null && Vector3.Distance(transform.position, ball.transform.position) < 1.4f && !catchInactive && !player.GetComponent<PlayerMovement>().isDown
				&& Random.Range(0f, 1000f) > 900)
				{
					catchInactive = true;
					player.GetComponent<PlayerMovement>().isDown = true;
					
					ball.GetComponent<TrailRenderer>().enabled = false; 
					ball.GetComponent<TrailRenderer>().time = 0.0f;
					if (!garsai[0].isPlaying && !garsai[2].isPlaying)
					Sounds.manager.GetComponent<Sounds>().PlayOnce(garsai[2]);
					Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[3]);
					HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "musa");
					player.transform.GetComponentInChildren<Animation>().Play(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero + "krenta" + Random.Range(1, 3));
					ball.transform.localPosition = new Vector3(0, -0.25f, 0.35f);
					ball.transform.GetChild(1).GetComponent<Collider>().enabled = true;
					ball.transform.parent = null;
					Refs.Instance.KickBar.SetActive(false);
					Refs.Instance.KickBar.transform.GetChild(0).GetChild(1).transform.localScale = new Vector3(0, 1, 1);
					Refs.Instance.rodykle1OBJ.transform.GetComponent<Renderer>().enabled = false;
					
					ball.transform.rotation = transform.rotation;
					ball.GetComponent<Collider>().enabled = true;
					ball.GetComponent<Rigidbody>().isKinematic = false;
					ball.GetComponent<Collider>().isTrigger = true;	
					ball.GetComponent<Rigidbody>().maxAngularVelocity = 20;
					
					// Opposite facings, such as (0,0,1) plus (0,0,-1), sum to zero, and
					// normalizing that stays zero, so a random direction with y 0.25 is used
					// instead.
					Vector3 direction = (transform.forward + player.transform.forward).normalized;
					
					if (direction == Vector3.zero){
						direction = new Vector3(Random.Range(-1f, 1f), 0.25f, Random.Range(-1f, 1f));
					}
					
					ball.GetComponent<Rigidbody>().AddForce(direction * (spyrioGreitis/1.5f));
					ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * 500);
					Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = false;
					
					checkCatch();
				}
				
				float step = speed * Time.deltaTime;
				
				// Within 2 units of the player, the opponent faces the ball and closes on the
				// player if they hold it, otherwise on the ball.
				if (Vector3.Distance(transform.position, player.transform.position) <= 2f) {
					
						if (ball.transform.parent == player.transform){
							transform.LookAt(new Vector3(ball.transform.position.x, 0.5f, ball.transform.position.z));
							transform.position = Vector3.MoveTowards(transform.position, player.transform.position, step);
						}
						else{
							transform.LookAt(new Vector3(ball.transform.position.x, 0.5f, ball.transform.position.z));
							transform.position = Vector3.MoveTowards(transform.position, new Vector3(ball.transform.position.x, transform.position.y, ball.transform.position.z), step);
						}
				}
				else
				if (ball.transform.parent != null) {
					// If the player is at a side edge (|z| >= 5), the opponent heads straight at
					// them; otherwise it aims 2 units along +x of the player.
					if (player.transform.position.z <= -5f || player.transform.position.z >= 5f)
					{
						transform.LookAt(new Vector3(ball.transform.position.x, 0.5f, ball.transform.position.z));
						transform.position = Vector3.MoveTowards(transform.position, player.transform.position, step);
					}
					else{
						transform.LookAt(new Vector3(player.transform.position.x + 2, 0.5f, player.transform.position.z));
						transform.position = Vector3.MoveTowards(transform.position, (player.transform.position + Vector3.right * 2), step);
					}
				}
				else{
						transform.LookAt(new Vector3(ball.transform.position.x, 0.5f, ball.transform.position.z));
						transform.position = Vector3.MoveTowards(transform.position, new Vector3(ball.transform.position.x, transform.position.y, ball.transform.position.z), step);
					}
				
			}
			else {
					
				transform.LookAt(targetPos);
				
				 
				 
				float step = speed * Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, targetPos, step);
				// Spins the carried ball 20 degrees per frame about its own right axis.
				ball.transform.Rotate(Vector3.right, 20f);
			}
			
			if (Vector3.Distance(transform.position, targetPos) < 0.1f && ball.transform.parent == transform && !isDown && !preShoot) {

				finalPos = new Vector3(-8.5f, 0.5f, Random.Range(-2, 2f));
				 transform.LookAt(finalPos);
				
				 preShoot = true;
				
				
			}
			
			// The p2 marker follows 2.2 units up and 0.2 ahead on z.
			p2.transform.position = new Vector3(transform.position.x, 2.2f, transform.position.z + 0.2f);
			} else 
			if (!isDown){
				HandleAnimations(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi" + Random.Range(1, 4));
			}
	}
	/// <summary>
	/// Any name matching "stovi" (case-insensitive) cross-fades only when none of idle clips 1 to 3
	/// is playing, so the random pick isn't restarted each frame; any other name always cross-fades
	/// over 0.1 s.
	/// </summary>
	void HandleAnimations(string anim){
		if (Regex.IsMatch(anim, "stovi",RegexOptions.IgnoreCase)){
		if (!GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi1") && 
			!GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi2") && 		
			!GetComponentInChildren<Animation>().IsPlaying(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1 + "stovi3"))
		GetComponentInChildren<Animation>().CrossFade(anim,0.1f);
		}else
			GetComponentInChildren<Animation>().CrossFade(anim,0.1f);
	}
	
	/// <summary>
	/// Grabs a loose ball on contact unless the game is over, the opponent is down or catchInactive
	/// is set.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject == ball && ball.transform.parent == null && !ball.GetComponent<Ball>().gameOver && !isDown && !catchInactive)
			{
				ball.GetComponent<TrailRenderer>().enabled = true;
				ball.GetComponent<TrailRenderer>().time = 0.0f;
				GetComponent<Rigidbody>().mass = 1000;
				
				targetPos = new Vector3(-Random.Range(4.0f, 5.0f), 0.5f, Random.Range(-5.0f, 5.0f));
				
				ball.GetComponent<Collider>().isTrigger = false;
				ball.GetComponent<Rigidbody>().isKinematic = true;
				ball.GetComponent<Collider>().enabled = false;
				ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;
				
				ball.transform.parent = transform;
				ball.transform.localPosition = new Vector3(0, -0.25f, 0.35f);
				ball.transform.localRotation = Quaternion.identity;
				
				Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = true;
			}
		}
	}
