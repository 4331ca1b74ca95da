/*
 * Starts single-player mode: on release it shows main-menu child 1, resets its two hero-selection
 * buttons, hides child 0 and the logo, clears KeepersMove.duel and disables itself.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {
	bool wasClicked;
	GameObject logo;
	GameObject mainMenu;
	// Use this for initialization
	void Start () {
		logo = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().logoOBJ;
		mainMenu = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ;
	}

	void OnMouseUpAsButton() {
		// Child 1 is shown first; its children 0 and 2 must hold SelectHeroButton1 and
		// SelectHeroButton for the resetas calls to reach them.
		mainMenu.transform.GetChild(1).gameObject.SetActive(true);
		mainMenu.transform.GetChild(1).transform.GetChild(0).gameObject.transform.GetComponent<SelectHeroButton1>().resetas();
		mainMenu.transform.GetChild(1).transform.GetChild(2).gameObject.transform.GetComponent<SelectHeroButton>().resetas();
		mainMenu.transform.GetChild(0).gameObject.SetActive(false);
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
		transform.localPosition = new Vector3(0.0f, 2.7f, 0.0f);
		wasClicked = false;

		//change to single player mode
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().gameControllerOBJ.GetComponent<KeepersMove>().duel = false;

		// With duel false, ResumeGame takes its single-player branch, which enables
		// OpponentMovement and only the first player's controls.
		logo.SetActive(false);
		this.GetComponent<PlayButton>().enabled = false;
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
