/*
 * Quit button: on release it resumes the minia sound through Sounds, restores the up state and
 * then, only once per instance, shows a Vungle ad and reloads scene 0.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {
	bool isQuit;
	bool wasClicked;

	void OnMouseUpAsButton() {
		Sounds.manager.GetComponent<Sounds>().ResumeMiniaSound();
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
		wasClicked = false;
		// isQuit makes any later release skip the ad and the reload.
		if(!isQuit) {
			isQuit = true;

			GameObject.FindGameObjectWithTag("CB").GetComponent<Vungle>().showAd();

			Application.LoadLevel(0);

		}
	}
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
