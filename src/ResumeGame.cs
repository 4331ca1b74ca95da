/*
 * Resume button for the pause menu: on release it resumes sound, restores the button and restarts
 * play through turnOnStandard. That method turns the characters' animations back on and, depending
 * on KeepersMove.duel, enables the single-player or two-player scripts and controls. In
 * single-player the pause panel (main-menu child 3) and this button's parent are hidden at once;
 * in duel mode the panel is shrunk to zero, and Update eases the camera to the overhead view
 * before hiding the panel and re-enabling the pause button.
 */
using UnityEngine;

public class ResumeGame : MonoBehaviour {
	bool wasClicked;
	/// <summary>
	/// Set only by the duel branch of turnOnStandard; while it is true, Update moves the camera
	/// every frame.
	/// </summary>
	bool changeCam;

	void OnMouseUpAsButton() {
		Sounds.manager.GetComponent<Sounds>().ResumeAllSounds();
		GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().mute = false;
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
		transform.localPosition = new Vector3(0.0f, 2.07f, 0.0f);
		wasClicked = false;
		turnOnStandard();
	}

	// Update is called once per frame
	void Update () {
		if(changeCam) {
			// Each frame covers 10% of the remaining way to (0, 14.5, 0) looking straight down;
			// from 10 units away the gap is 10 × 0.9^n, which first falls under 0.1 at n = 44
			// frames.
			Camera.main.transform.rotation = Quaternion.Slerp(Camera.main.transform.rotation, Quaternion.Euler(90.0f, 0.0f, 0.0f), 0.1f);
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(0.0f, 14.5f, 0.0f), 0.1f);
			// The end test checks only the position; the rotation is snapped to 90° at the same
			// moment.
			if(Vector3.Distance(Camera.main.transform.position, new Vector3(0.0f, 14.5f, 0.0f)) < 0.1f) {
				Camera.main.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
				Camera.main.transform.position = new Vector3(0.0f, 14.5f, 0.0f);
				// Clearing changeCam stops the easing, so the panel and pause button are set up
				// once per resume.
				changeCam = false;
				Transform menuChild = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ.transform.GetChild(3).transform;
				// Scale goes back to 1 before the panel is hidden, undoing the zero scale set in
				// turnOnStandard.
				menuChild.localScale = new Vector3(1f, 1f, 1f);
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().pauseBtnOBJ.GetComponent<GUITexture>().enabled = true;
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().pauseBtnOBJ.GetComponent<PauseScript>().enabled = true;
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ.transform.GetChild(3).gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Enables the four characters' child Animations, then branches on duel, which the play,
	/// multiplayer and back buttons set before a match.
	/// </summary>
	void turnOnStandard() {
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().opponentOBJ.transform.GetComponentInChildren<Animation>().enabled = true;
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().playerOBJ.transform.GetComponentInChildren<Animation>().enabled = true;
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().keeper1OBJ.transform.GetComponentInChildren<Animation>().enabled = true;
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().keeper2OBJ.transform.GetComponentInChildren<Animation>().enabled = true;

		// Single player: the opponent runs OpponentMovement, only the first player's controls are
		// on, and p2 is turned off.
		if(!GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().gameControllerOBJ.GetComponent<KeepersMove>().duel){
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().gameControllerOBJ.transform.GetComponent<KeepersMove>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().opponentOBJ.transform.GetComponent<OpponentMovement>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().playerOBJ.transform.GetComponent<PlayerMovement>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().ballOBJ.transform.GetComponent<Ball>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().joystick1OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p1OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p2OBJ.SetActive(false);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().b1OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().js1OBJ.SetActive(true);
			Transform menuChild = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ.transform.GetChild(3).transform;
			menuChild.localScale = new Vector3(1f, 1f, 1f);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ.transform.GetChild(3).gameObject.SetActive(false);
			// Deactivating the parent hides the pause controls at once; this branch needs no
			// camera move, so changeCam stays false.
			transform.parent.gameObject.SetActive(false);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().pauseBtnOBJ.GetComponent<PauseScript>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().pauseBtnOBJ.GetComponent<GUITexture>().enabled = true;
		} else {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().gameControllerOBJ.transform.GetComponent<KeepersMove>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().opponentOBJ.transform.GetComponent<PlayerTwo>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().playerOBJ.transform.GetComponent<PlayerMovement>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().ballOBJ.transform.GetComponent<Ball>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().joystick1OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().joystick2OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p1OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p2OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().b1OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().js1OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().b2OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().js2OBJ.SetActive(true);
			Transform menuChild = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ.transform.GetChild(3).transform;
			// The panel is hidden by zero scale rather than deactivation, and this button's parent
			// stays active, so this component's Update keeps running to move the camera and finish
			// hiding it.
			menuChild.localScale = new Vector3(0f, 0f, 0f);
			changeCam = true;
		}
		// HandleTime is re-enabled only when Tags.overtime is false; during overtime it is left as
		// it was.
		if(!Tags.overtime) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().laikasOBJ.GetComponent<HandleTime>().enabled = true;
		}
	}
	/// <summary>
	/// Press feedback matches the other menu buttons: click sound, down state, and wasClicked set
	/// for OnMouseExit.
	/// </summary>
	void OnMouseDown() {
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().clickS();
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().downState(this.gameObject);
		wasClicked = true;
	}
	void OnMouseExit() {
		if(wasClicked) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
			wasClicked = false;
		}
	}
}
