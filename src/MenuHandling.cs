/*
 * Runs the intro: Start hides the main menu, opponent, players and keepers and shrinks main-menu
 * child 0, then Update waits for the logo animation to end, shows the menu, grows child 0 each
 * frame to full size and finally disables itself.
 */
using UnityEngine;

public class MenuHandling : MonoBehaviour {
	GameObject logo, mainMenu, opponent;
	public GameObject p1, p2, player, keeper1, keeper2;
	Animation logo_animation;
	// Use this for initialization
	void Start () {
		logo = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().logoOBJ;
		opponent = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().opponentOBJ;
		// Cached because Update polls isPlaying every frame.
		logo_animation =  logo.GetComponent<Animation>();
		mainMenu = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ;
		p1 = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p1OBJ;
		p2 = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p2OBJ;
		player = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().playerOBJ;
		keeper1 = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().keeper1OBJ;
		keeper2 = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().keeper2OBJ;

		mainMenu.SetActive(false);
		opponent.GetComponent<OpponentMovement>().enabled = false;
		mainMenu.transform.GetChild(0).localScale = new Vector3(0.1f, 0.1f, 0.1f);
		opponent.SetActive(false);
		p1.SetActive(false);
		p2.SetActive(false);
		player.SetActive(false);
		keeper1.SetActive(false);
		keeper2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// The menu is activated once, on the first frame the logo animation is no longer playing;
		// the activeSelf check stops this from repeating.
		if(!logo_animation.isPlaying && !mainMenu.activeSelf) { //back to menu component after animations of logo
			mainMenu.SetActive(true);
		}
		if(mainMenu.activeSelf) { //after menu spawn animations of menu
			if(mainMenu.transform.GetChild(0).localScale.x < 1f) {
				// Grows by 0.2 per frame and returns so the clamp below waits a frame: from 0.1
				// this gives 0.3, 0.5, 0.7, 0.9, 1.1, and on the next frame the scale is set to
				// exactly 1.
				mainMenu.transform.GetChild(0).localScale += new Vector3(0.2f, 0.2f, 0.2f);
				return;
			}
		}
		if(mainMenu.activeSelf) { //if menu is fully loaded
			if (mainMenu.transform.GetChild(0).localScale.x >= 1f) {
				mainMenu.transform.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
				// Disabling this component stops Update, so the intro runs only once.
				this.GetComponent<MenuHandling>().enabled = false;
			}
		}
	}
}
