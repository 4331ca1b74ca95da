/*
 * Play Games leaderboard button: a release over it shows the leaderboards if the player is signed
 * in, or starts sign-in otherwise, with the shared press and release visuals from Tags.
 */
using UnityEngine;
using Prime31;

public class GameCenterButton : MonoBehaviour {
	bool wasClicked;
	void OnMouseUpAsButton() {
		// A tap while signed out only authenticates; the leaderboards need a second tap.
		if(PlayGameServices.isSignedIn()) {
			PlayGameServices.showLeaderboards();
		} else {
			PlayGameServices.authenticate();	
		}
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
		// The button is put back at its fixed slot in the menu row after the up state is applied.
		transform.localPosition = new Vector3(-1.77f, -1.36f, 0.0f);
		wasClicked = false;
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
