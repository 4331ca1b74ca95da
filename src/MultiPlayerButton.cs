/*
 * Starts two-player mode from the main menu: on release it resets both hero-selection buttons,
 * sets KeepersMove.duel, hides the logo and main-menu child 0, shows child 1 and disables itself.
 */
using UnityEngine;

public class MultiPlayerButton : MonoBehaviour {
	bool wasClicked;
	GameObject logo;
	GameObject mainMenu;
	// Use this for initialization
	void Start () {
		logo = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().logoOBJ;
		mainMenu = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ;
	}
	
	void OnMouseUpAsButton() {
		// resetas is called on the SelectHeroButton1 at child 0 and the SelectHeroButton at child
		// 2 of menu child 1, so those components must stay at those positions in the hierarchy.
		mainMenu.transform.GetChild(1).transform.GetChild(0).gameObject.transform.GetComponent<SelectHeroButton1>().resetas();
		mainMenu.transform.GetChild(1).transform.GetChild(2).gameObject.transform.GetComponent<SelectHeroButton>().resetas();
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
		transform.localPosition = new Vector3(0.0f, 0.02f, 0.0f);
		wasClicked = false;

		// ResumeGame reads this flag to choose between its two-player and single-player setup.
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().gameControllerOBJ.GetComponent<KeepersMove>().duel = true;

		logo.SetActive(false);
		mainMenu.transform.GetChild(1).gameObject.SetActive(true);
		mainMenu.transform.GetChild(0).gameObject.SetActive(false);
		this.GetComponent<MultiPlayerButton>().enabled = false;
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
