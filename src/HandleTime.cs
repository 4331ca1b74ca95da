/*
 * The match clock, on the "Laikas" object beside its TextMesh. While enabled it counts laikas down
 * and shows its rounded value. At 0 a tie starts overtime: play stops, the players go back to
 * kick-off and the countdown runs; perejimas then switches play back on and the clock stays off
 * until a goal decides. Any other result ends the match: after timer seconds a won world-cup stage
 * moves Tags.step on and shows the schema (WorldSchema.Animate, whose testi starts the next
 * stage), while quick play, a duel, a lost stage or the fifth won stage go back to the menu. The
 * clock is off in the menu; Ball's Restart switches it on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HandleTime : MonoBehaviour {

	public float laikas = 60;
	public float timer = 5;
	public bool restartGame;

	void Update () {
		// The rounding matches HandleScore and perejimas: 0.4 left already reads as time up.
		if (Mathf.Round(laikas) > 0) {
			laikas -= Time.deltaTime;
			GetComponent<TextMesh>().text = Mathf.Round(Mathf.Max(laikas, 0)).ToString();
			return;
		}
		laikas = 0;

		HandleScore score = GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>();
		Ball ball = Refs.Instance.ballOBJ.GetComponent<Ball>();

		if (score.score1 == score.score2 && !Tags.overtime) {
			Tags.overtime = true;
			ball.KickOff();
			Refs.Instance.perejimasOBJ.SetActive(true);
			enabled = false;
			return;
		}

		if (!restartGame) {
			restartGame = true;
			ball.gameOver = true;
			Refs.Instance.pauseBtnOBJ.GetComponent<PauseScript>().enabled = false;
			Refs.Instance.pauseBtnOBJ.GetComponent<GUITexture>().enabled = false;
		}

		timer -= Time.deltaTime;
		if (timer > 0) {
			return;
		}
		enabled = false;

		if (Tags.worldcup && score.score1 > score.score2 && Tags.step < 5) {
			Tags.step++;
			// WorldSchema's testi brings all of this back for the next stage.
			ball.KickOff();
			Refs.Instance.playerOBJ.SetActive(false);
			Refs.Instance.opponentOBJ.SetActive(false);
			Refs.Instance.keeper1OBJ.SetActive(false);
			Refs.Instance.keeper2OBJ.SetActive(false);
			Refs.Instance.p1OBJ.SetActive(false);
			Refs.Instance.p2OBJ.SetActive(false);
			Refs.Instance.joystick1OBJ.SetActive(false);
			Refs.Instance.b1OBJ.SetActive(false);
			Refs.Instance.js1OBJ.SetActive(false);
			Refs.Instance.laikrodisOBJ.SetActive(false);
			score.enabled = false;

			Refs.Instance.worldOBJ.SetActive(true);
			Refs.Instance.worldOBJ.GetComponent<WorldSchema>().Animate();
		} else {
			SceneManager.LoadScene(0);
		}
	}
}
