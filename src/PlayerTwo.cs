/*
 * The second human player, on the opponent object in a duel instead of OpponentMovement, as
 * PlayerMovement is the first. Player2Joystick writes h and v, which move the player. It picks up
 * a free ball, charges a kick while its kick zone is held (top right: right of two thirds of the
 * width and above half the height, where Player2Joystick puts the button b2) and kicks when the
 * zone is lifted. Lifting the zone without the ball near player one is a tackle: player one goes
 * down (PlayerMovement.isDown) and loses the ball. When tackled itself (isDown) it lies for
 * gulejimoIlgis seconds. It plays the whichHero1 animations, moves p2 along and shows rodykle2 and
 * ziedas2 while it holds the ball.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class PlayerTwo : MonoBehaviour {

	public float gulejimoIlgis = 1f;
	public bool isDown = false;
	public float h;
	public float v;

	private float turnSmoothing = 30f;
	private float speed = 3f;
	private float spyrioGreitis = 30f;
	private float maxSpeed = 60f;
	private AudioSource[] garsai;
	private GameObject ball;
	private GameObject player;
	private Tags tags;
	private float guliTime = 0f;
	private float inactiveCatch = 0.1f;
	private bool catchInactive = false;

	void Start () {
		garsai = GetComponents<AudioSource>();
		ball = Refs.Instance.ballOBJ;
		player = Refs.Instance.playerOBJ;
		tags = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>();
		Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
		Refs.Instance.rodykle2OBJ.GetComponent<Renderer>().enabled = false;
	}

	void Update () {
		transform.position = new Vector3(Mathf.Clamp(transform.position.x, -8f, 8f), transform.position.y, Mathf.Clamp(transform.position.z, -6f, 6f));
		if (inactiveCatch < 0.1f) {
			inactiveCatch += Time.deltaTime;
		}
		// As in PlayerMovement, a kick or tackle blocks catching for the rest of its frame only.
		catchInactive = false;

		if (isDown) {
			guliTime += Time.deltaTime;
			if (guliTime > gulejimoIlgis) {
				guliTime = 0;
				isDown = false;
			}
			return;
		}
		if (ball.GetComponent<Ball>().gameOver) {
			return;
		}

		Move();
		bool released = checkKickZone();
		if (ball.transform.parent == transform) {
			if (released) {
				Kick();
			}
		} else if (released) {
			HandleAnimations(tags.whichHero1 + "musa");
			Tackle();
		}
		Refs.Instance.p2OBJ.transform.position = new Vector3(transform.position.x, 2.2f, transform.position.z + 0.2f);
	}

	void Move () {
		Animation anim = GetComponentInChildren<Animation>();
		if (h != 0f || v != 0f) {
			GetComponent<Rigidbody>().mass = 100;
			if (!anim.IsPlaying(tags.whichHero1 + "musa")) {
				HandleAnimations(tags.whichHero1 + "bega");
			}
			Vector3 movement = transform.InverseTransformDirection(new Vector3(h, 0, v));
			transform.Translate(movement * speed * Time.deltaTime);
			Quaternion targetRotation = Quaternion.LookRotation(new Vector3(h, 0, v), Vector3.up);
			GetComponent<Rigidbody>().MoveRotation(Quaternion.Lerp(GetComponent<Rigidbody>().rotation, targetRotation, turnSmoothing * Time.deltaTime));
			if (ball.transform.parent == transform) {
				ball.transform.Rotate(Vector3.right, 20f);
			}
		} else {
			GetComponent<Rigidbody>().mass = 10000;
			if (!anim.IsPlaying(tags.whichHero1 + "musa")) {
				HandleAnimations(tags.whichHero1 + "stovi" + Random.Range(1, 4));
			}
		}
	}

	/// <summary>
	/// True on the frame a touch in the kick zone ends. While the zone is held the button shows
	/// pressed and, with the ball, the kick charges up to maxSpeed and the arrow grows.
	/// </summary>
	bool checkKickZone () {
		Player2Joystick stick = Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>();
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			if (touch.position.x > 2 * Screen.width / 3 && touch.position.y > Screen.height / 2) {
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					return true;
				}
				Refs.Instance.b2OBJ.GetComponent<GUITexture>().texture = stick.kickButtonDown;
				if (ball.transform.parent == transform) {
					spyrioGreitis = Mathf.Min(spyrioGreitis + 1f, maxSpeed);
					Vector3 scale = Refs.Instance.rodykle2OBJ.transform.localScale;
					Refs.Instance.rodykle2OBJ.transform.localScale = new Vector3(Mathf.Min(scale.x + 10f, 450f), Mathf.Min(scale.y + 10f, 450f), Mathf.Min(scale.z + 10f, 450f));
				}
				return false;
			}
		}
		Refs.Instance.b2OBJ.GetComponent<GUITexture>().texture = stick.kickButton;
		Refs.Instance.rodykle2OBJ.transform.localScale = new Vector3(195f, 195f, 195f);
		spyrioGreitis = 30f;
		return false;
	}

	void Kick () {
		inactiveCatch = 0f;
		catchInactive = true;
		if (!GetComponentInChildren<Animation>().IsPlaying(tags.whichHero1 + "musa")) {
			Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[0]);
		}
		Tags.badLuck = false;
		HandleAnimations(tags.whichHero1 + "musa");
		ball.GetComponent<TrailRenderer>().enabled = true;
		ball.GetComponent<TrailRenderer>().time = 0.4f;
		ball.transform.localPosition = new Vector3(0f, -0.25f, 0.45f);
		Release(transform.rotation, 60);
		ball.GetComponent<Rigidbody>().AddForce(ball.transform.forward * spyrioGreitis, ForceMode.Force);
		ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * 500f);
		Refs.Instance.rodykle2OBJ.GetComponent<Renderer>().enabled = false;
		Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;
	}

	/// <summary>Floors player one when near enough; a ball that player one held goes loose.</summary>
	void Tackle () {
		PlayerMovement one = player.GetComponent<PlayerMovement>();
		if (catchInactive || one.isDown || Vector3.Distance(transform.position, player.transform.position) >= 1.48f) {
			return;
		}
		one.isDown = true;
		player.transform.GetComponentInChildren<Animation>().Play(tags.whichHero + "krenta" + Random.Range(1, 3));
		Refs.Instance.rodykle1OBJ.GetComponent<Renderer>().enabled = false;
		Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = false;
		Sounds.manager.GetComponent<Sounds>().PlayOncePitch(garsai[3]);
		if (ball.transform.parent == player.transform) {
			ball.GetComponent<TrailRenderer>().enabled = false;
			ball.GetComponent<TrailRenderer>().time = 0f;
			Release(transform.rotation, 20);
			Vector3 direction = (transform.forward + player.transform.forward).normalized;
			ball.GetComponent<Rigidbody>().AddForce(direction * spyrioGreitis / 1.5f, ForceMode.Force);
			ball.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * 500f);
		}
		catchInactive = true;
		if (Vector3.Distance(transform.position, ball.transform.position) < 1.2f) {
			Hold();
		}
	}

	void Release (Quaternion direction, float maxAngularVelocity) {
		ball.transform.parent = null;
		ball.transform.GetChild(1).GetComponent<Collider>().enabled = true;
		ball.transform.rotation = direction;
		ball.GetComponent<Collider>().enabled = true;
		ball.GetComponent<Rigidbody>().isKinematic = false;
		ball.GetComponent<Collider>().isTrigger = true;
		ball.GetComponent<Rigidbody>().maxAngularVelocity = maxAngularVelocity;
	}

	void Hold () {
		if (ball.transform.parent != null || ball.GetComponent<Ball>().gameOver || isDown) {
			return;
		}
		ball.GetComponent<TrailRenderer>().enabled = true;
		ball.GetComponent<TrailRenderer>().time = 0f;
		ball.GetComponent<Collider>().isTrigger = false;
		ball.GetComponent<Rigidbody>().isKinematic = true;
		ball.GetComponent<Collider>().enabled = false;
		ball.transform.GetChild(1).GetComponent<Collider>().enabled = false;
		Refs.Instance.rodykle2OBJ.GetComponent<Renderer>().enabled = true;
		Refs.Instance.rodykle2OBJ.transform.localScale = new Vector3(195f, 195f, 195f);
		ball.transform.parent = transform;
		ball.transform.localPosition = new Vector3(0f, -0.25f, 0.35f);
		ball.transform.localRotation = Quaternion.identity;
		spyrioGreitis = 30f;
		Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = true;
	}

	void HandleAnimations (string anim) {
		Animation animation = GetComponentInChildren<Animation>();
		if (Regex.IsMatch(anim, "stovi", RegexOptions.IgnoreCase)) {
			if (!animation.IsPlaying(tags.whichHero1 + "stovi1") && !animation.IsPlaying(tags.whichHero1 + "stovi2") && !animation.IsPlaying(tags.whichHero1 + "stovi3")) {
				animation.CrossFade(anim, 0.1f);
			}
		} else {
			animation.CrossFade(anim, 0.1f);
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject == ball && !catchInactive && inactiveCatch >= 0.1f) {
			Hold();
		}
	}

	void OnTriggerStay (Collider other) {
		OnTriggerEnter(other);
	}
}
