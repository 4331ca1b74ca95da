/*
 * The ball's rules. The player attacks the goal at x = 8.5 (score1) and the opponent the goal at
 * x = -8.5 (score2); the goal mouth is |z| < 2. A free ball that crosses a goal line in the mouth
 * is a goal: the score rises, gameOver freezes play and, two seconds later, the players and
 * the ball go back to kick-off and the countdown (perejimas) runs again; its end calls Restart. In
 * overtime the goal decides the match, which HandleTime then ends. Outside the mouth the ball
 * bounces back into the pitch (x within 8.5, z within 6).
 */
using UnityEngine;

public class Ball : MonoBehaviour {

	public bool gameOver;

	private float goalPause = 2f;
	private float pauseTimer;

	void Update () {
		if (pauseTimer > 0) {
			pauseTimer -= Time.deltaTime;
			if (pauseTimer <= 0) {
				KickOff();
				Refs.Instance.perejimasOBJ.SetActive(true);
			}
			return;
		}
		if (gameOver || transform.parent != null) {
			return;
		}

		Vector3 pos = transform.position;
		if (Mathf.Abs(pos.x) > 8.5f && Mathf.Abs(pos.z) < 2f) {
			Goal(pos.x > 0);
			return;
		}

		// No gravity or walls here: the ball keeps to the ground and bounces off the lines.
		Rigidbody body = GetComponent<Rigidbody>();
		Vector3 velocity = body.velocity;
		if (Mathf.Abs(pos.x) > 8.5f) {
			pos.x = Mathf.Clamp(pos.x, -8.5f, 8.5f);
			if (pos.x * velocity.x > 0) velocity.x = -velocity.x;
		}
		if (Mathf.Abs(pos.z) > 6f) {
			pos.z = Mathf.Clamp(pos.z, -6f, 6f);
			if (pos.z * velocity.z > 0) velocity.z = -velocity.z;
		}
		pos.y = 0.25f;
		velocity.y = 0;
		transform.position = pos;
		body.velocity = velocity;
	}

	void Goal (bool forPlayer) {
		HandleScore score = GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>();
		if (forPlayer) {
			score.score1++;
		} else {
			score.score2++;
		}
		gameOver = true;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

		HandleTime clock = Refs.Instance.laikasOBJ.GetComponent<HandleTime>();
		if (Tags.overtime) {
			// golden goal: the clock stands at 0 and ends the match
			clock.enabled = true;
		} else {
			clock.enabled = false;
			pauseTimer = goalPause;
		}
	}

	/// <summary>
	/// Frees the ball at the centre spot, puts the player at -x facing +x and the opponent at +x
	/// facing -x, and stops play: the movement scripts, the keepers, the pause button and the clock.
	/// </summary>
	public void KickOff () {
		Rigidbody body = GetComponent<Rigidbody>();
		transform.parent = null;
		transform.position = new Vector3(0, 0.25f, 0);
		transform.rotation = Quaternion.identity;
		body.isKinematic = false;
		body.velocity = Vector3.zero;
		body.angularVelocity = Vector3.zero;
		GetComponent<Collider>().enabled = true;
		GetComponent<Collider>().isTrigger = true;
		transform.GetChild(1).GetComponent<Collider>().enabled = true;
		GetComponent<TrailRenderer>().enabled = false;

		GameObject player = Refs.Instance.playerOBJ;
		GameObject opponent = Refs.Instance.opponentOBJ;
		player.transform.position = new Vector3(-1.5f, 0.5f, 0);
		player.transform.localEulerAngles = new Vector3(0, 90, 0);
		opponent.transform.position = new Vector3(3f, 0.5f, 0);
		opponent.transform.localEulerAngles = new Vector3(0, 270, 0);
		Refs.Instance.p1OBJ.transform.position = new Vector3(player.transform.position.x, 2.2f, player.transform.position.z + 0.2f);
		Refs.Instance.p2OBJ.transform.position = new Vector3(opponent.transform.position.x, 2.2f, opponent.transform.position.z + 0.2f);
		Refs.Instance.keeper1OBJ.transform.position = new Vector3(Refs.Instance.keeper1OBJ.transform.position.x, Refs.Instance.keeper1OBJ.transform.position.y, 0);
		Refs.Instance.keeper2OBJ.transform.position = new Vector3(Refs.Instance.keeper2OBJ.transform.position.x, Refs.Instance.keeper2OBJ.transform.position.y, 0);

		player.GetComponent<PlayerMovement>().isDown = false;
		opponent.GetComponent<PlayerTwo>().isDown = false;
		opponent.GetComponent<OpponentMovement>().isDown = false;
		opponent.GetComponent<OpponentMovement>().preShoot = false;
		opponent.GetComponent<OpponentMovement>().shootDelayCounter = 0;
		Refs.Instance.KickBar.SetActive(false);
		Refs.Instance.rodykle1OBJ.GetComponent<Renderer>().enabled = false;
		Refs.Instance.rodykle2OBJ.GetComponent<Renderer>().enabled = false;
		Refs.Instance.ziedas1OBJ.GetComponent<Renderer>().enabled = false;
		Refs.Instance.ziedas2OBJ.GetComponent<Renderer>().enabled = false;

		player.GetComponent<PlayerMovement>().enabled = false;
		opponent.GetComponent<OpponentMovement>().enabled = false;
		opponent.GetComponent<PlayerTwo>().enabled = false;
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().enabled = false;
		Refs.Instance.pauseBtnOBJ.GetComponent<PauseScript>().enabled = false;
		Refs.Instance.pauseBtnOBJ.GetComponent<GUITexture>().enabled = false;
		Refs.Instance.laikasOBJ.GetComponent<HandleTime>().enabled = false;
	}

	/// <summary>
	/// Kick-off after the countdown: everything back in place, then play switched on. In a duel
	/// PlayerTwo and the second stick play the opponent, otherwise OpponentMovement; the clock
	/// runs again unless it is overtime.
	/// </summary>
	public void Restart () {
		KickOff();
		gameOver = false;

		Refs.Instance.pauseBtnOBJ.SetActive(true);
		Refs.Instance.pauseBtnOBJ.GetComponent<PauseScript>().enabled = true;
		Refs.Instance.pauseBtnOBJ.GetComponent<GUITexture>().enabled = true;

		Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = true;
		Refs.Instance.playerOBJ.GetComponent<PlayerMovement>().enabled = true;
		if (Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().duel) {
			Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled = true;
			Refs.Instance.opponentOBJ.GetComponent<PlayerTwo>().enabled = true;
		} else {
			Refs.Instance.opponentOBJ.GetComponent<OpponentMovement>().enabled = true;
		}
		Refs.Instance.gameControllerOBJ.GetComponent<KeepersMove>().enabled = true;

		if (!Tags.overtime) {
			Refs.Instance.laikasOBJ.GetComponent<HandleTime>().enabled = true;
		}
	}
}
