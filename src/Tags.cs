/*
 * The match state that every script shares: the hero numbers (1 to 6), the world-cup flag and
 * stage, overtime and badLuck are static. whichHero and whichHero1 hold the animation-name
 * prefixes of the player's and the opponent's heroes, such as "ironpants@". The other instance
 * members serve the 3D menu buttons of the older version: the scene objects they reach, the click
 * sound and the pressed look.
 */
using UnityEngine;

public class Tags : MonoBehaviour {

	public static int number1;
	public static int number2;
	public static int step;
	public static bool worldcup;
	public static bool overtime;
	public static bool badLuck;

	public string whichHero;
	public string whichHero1;

	public GameObject logoOBJ;
	public GameObject mainMenuOBJ;
	public GameObject menuHandlingOBJ;
	public GameObject gameControllerOBJ;
	public GameObject playerOBJ;
	public GameObject opponentOBJ;
	public GameObject keeper1OBJ;
	public GameObject keeper2OBJ;
	public GameObject ballOBJ;
	public GameObject p1OBJ;
	public GameObject p2OBJ;
	public GameObject rodykle1OBJ;
	public GameObject rodykle2OBJ;
	public GameObject ziedas1OBJ;
	public GameObject ziedas2OBJ;
	public GameObject joystick1OBJ;
	public GameObject joystick2OBJ;
	public GameObject b1OBJ;
	public GameObject b2OBJ;
	public GameObject js1OBJ;
	public GameObject js2OBJ;
	public GameObject perejimasOBJ;
	public GameObject pauseBtnOBJ;
	public GameObject laikasOBJ;
	public GameObject schemeOBJ;
	public GameObject worldOBJ;
	public GameObject h1, h2, h3, h4, h5, h6;
	public GameObject kh1, kh2, kh3, kh4, kh5, kh6;
	public GameObject oh1, oh2, oh3, oh4, oh5, oh6;
	public GameObject okh1, okh2, okh3, okh4, okh5, okh6;

	public bool muteStatus;

	void Awake () {
		// A scene load starts a new match, so an overtime left by a quit does not carry over.
		overtime = false;
	}

	public void clickS () {
		Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
	}

	// The pressed look pushes the button into the screen; upState brings it back.
	public void downState (GameObject button) {
		button.transform.localPosition += new Vector3(0, 0, 0.1f);
	}

	public void upState (GameObject button) {
		button.transform.localPosition -= new Vector3(0, 0, 0.1f);
	}
}
