/*
 * Back button that returns from a sub-menu to the main menu: on release it resets shared match
 * values in Tags, switches the game controller out of duel mode, shows the logo again and leaves
 * main-menu child 0 as the visible panel.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {
	bool wasClicked;
	GameObject logo;
	GameObject mainMenu;
	// Use this for initialization
	void Start () {
		logo = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().logoOBJ;
		mainMenu = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ;
	}
	
	void OnMouseUpAsButton() {
		wasClicked = false;
		// These static Tags fields are shared by other scripts, so resetting them here affects
		// whichever mode is chosen next.
		Tags.number1 = 1;
		Tags.number2 = 2;
		Tags.worldcup = false;
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
		transform.localPosition = new Vector3(2.47f, -1.7f, 0.0f);

		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().gameControllerOBJ.GetComponent<KeepersMove>().duel = false;

		logo.SetActive(true);
		// Children 2 and 1 are hidden before child 0 is shown, so of the first three panels only
		// child 0 stays active.
		mainMenu.transform.GetChild(2).gameObject.SetActive(false);
		mainMenu.transform.GetChild(1).gameObject.SetActive(false);
		mainMenu.transform.GetChild(0).gameObject.SetActive(true);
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
