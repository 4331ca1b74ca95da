/*
 * Starts a match from the menu when this button is clicked, fetching every scene object it touches
 * from the component on the object tagged "Tags". When KeepersMove.duel is false,
 * OnMouseUpAsButton closes the menu at once, optionally sets up world-cup state, then calls
 * toggleHero to show both chosen heroes and initGame to start single-joystick play. When duel is
 * true the click only hides the menu and sets LerpCamera, and Update eases the camera to a
 * top-down view over later frames before activating both players and both joysticks. OnMouseDown
 * and OnMouseExit handle the pressed look.
 */
using UnityEngine;

public class SelectButton : MonoBehaviour {
	/// <summary>
	/// Set by a duel click; while true, Update moves the camera a step each frame, and it is
	/// cleared once the camera arrives.
	/// </summary>
	public bool LerpCamera;
	/// <summary>
	/// These fields are filled in Start and used by the duel branch and its finish in Update; the
	/// other branch looks objects up again through Tags each time.
	/// </summary>
	private GameObject logo;
	private GameObject mainMenu;
	private GameObject opponent;
	private GameObject player;
	private GameObject p1;
	private GameObject p2;
	private GameObject keeper1;
	private GameObject keeper2;
	private GameObject menuHandling;
	/// <summary>
	/// True between a press on this button and either its release or the pointer leaving it, so
	/// OnMouseExit restores the up state only after a press.
	/// </summary>
	bool wasClicked = false;
	/// <summary>
	/// Each field comes from a fresh FindGameObjectWithTag search for the Tags object; all must be
	/// assigned there, since the duel branch and Update use them without checks.
	/// </summary>
	void Start() {
		logo = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().logoOBJ;
		opponent = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().opponentOBJ;
		player = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().playerOBJ;
		mainMenu = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ;
		p1 = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p1OBJ;
		p2 = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p2OBJ;
		keeper1 = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().keeper1OBJ;
		keeper2 = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().keeper2OBJ;
		menuHandling = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().menuHandlingOBJ;
	}
	/// <summary>
	/// Activates the players and keepers, places each marker above its player, and leaves only p1
	/// and joystick1 active while p2 and joystick2 are turned off.
	/// </summary>
	void initGame() {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().opponentOBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().playerOBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().keeper1OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().keeper2OBJ.SetActive(true);
			// A marker sits at height 2 over its player, shifted 0.2 in z, so a player at (1, 0,
			// -3) puts p1OBJ at (1, 2, -2.8).
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p1OBJ.transform.position = new Vector3(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().playerOBJ.transform.position.x, 2, GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().playerOBJ.transform.position.z + 0.2f);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p2OBJ.transform.position = new Vector3(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().opponentOBJ.transform.position.x, 2, GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().opponentOBJ.transform.position.z + 0.2f);
			GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p1OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p2OBJ.SetActive(false);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().joystick1OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().joystick2OBJ.SetActive(false);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().joystick1OBJ.GetComponent<Player1Joystick>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().rodykle2OBJ.transform.renderer.enabled = false;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().rodykle1OBJ.transform.renderer.enabled = false;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().ziedas1OBJ.renderer.enabled = false;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().ziedas2OBJ.renderer.enabled = false;
	}
	/// <summary>
	/// Release over the button clears the pressed flag and puts the button back at its fixed local
	/// position, then KeepersMove.duel picks single or duel start.
	/// </summary>
	void OnMouseUpAsButton() {
		wasClicked = false;
		transform.localPosition = new Vector3(-2.6f, -1.7f, 0);
		if(!GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().gameControllerOBJ.GetComponent<KeepersMove>().duel) {
			// The menu is deactivated outright here, while the duel branch only shrinks it to zero
			// scale and deactivates it after the camera move.
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().menuHandlingOBJ.GetComponent<MenuHandling>().enabled = false;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().mainMenuOBJ.SetActive(false);
			GetComponent<SelectButton>().enabled = false;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(gameObject);
			// World-cup mode takes the player's pick out of the bracket lists and fills the scheme
			// display from the remaining entries.
			if(Tags.worldcup) {
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.SetActive(true);
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.GetComponent<WorldStatus>().Enable();
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().worldOBJ.GetComponent<WorldSchema>().Enable();
				// Tags.number1 is 1-based, so hero 3 removes index 2 from all four lists; each
				// list must hold an entry at that index, and WorldStatus.arr needs at least five
				// entries left for the texture assignments below.
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.GetComponent<WorldStatus>().arr.RemoveAt(Tags.number1 - 1);
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.GetComponent<WorldStatus>().darr.RemoveAt(Tags.number1 - 1);
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().worldOBJ.GetComponent<WorldSchema>().arr.RemoveAt(Tags.number1 - 1);
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().worldOBJ.GetComponent<WorldSchema>().darr.RemoveAt(Tags.number1 - 1);
				// After the removal the first five remaining textures go to children 0 to 4 in
				// order, so with six entries and hero 2 removed, the children show entries 1, 3,
				// 4, 5 and 6.
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.transform.GetChild(0).GetComponent<GUITexture>().texture = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.GetComponent<WorldStatus>().arr[0];
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.transform.GetChild(1).GetComponent<GUITexture>().texture = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.GetComponent<WorldStatus>().arr[1];
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.transform.GetChild(2).GetComponent<GUITexture>().texture = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.GetComponent<WorldStatus>().arr[2];
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.transform.GetChild(3).GetComponent<GUITexture>().texture = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.GetComponent<WorldStatus>().arr[3];
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.transform.GetChild(4).GetComponent<GUITexture>().texture = GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().schemeOBJ.GetComponent<WorldStatus>().arr[4];
				// A new world-cup match starts with laikas at 60, timer at 5 and both scores at
				// zero.
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().laikasOBJ.GetComponent<HandleTime>().laikas = 60;
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().laikasOBJ.GetComponent<HandleTime>().timer = 5;
				GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 = 0;
				GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2 = 0;
			}
	  	// Order here: toggleHero shows both heroes (and in world-cup mode sets Tags.number2), then
	  	// initGame activates play, then perejimasOBJ is turned on.
	  	toggleHero();
		 	initGame();
		 	GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().perejimasOBJ.SetActive(true);
	} else {
		// A duel click only begins the camera move; the match objects come up in Update once it
		// finishes.
		LerpCamera = true;
		logo.SetActive(false);
		mainMenu.transform.localScale = new Vector3(0,0,0);
		menuHandling.GetComponent<MenuHandling>().enabled = false;
	}
  }
 
 void Update() {
	if(LerpCamera) {
		// Each frame covers 10% of the remaining way to the pose looking straight down from y
		// 14.5, so from 10 units away the distance goes 9, then 8.1, and drops below 0.1 after 44
		// frames; the duration therefore depends on frame rate.
		Camera.main.transform.rotation = Quaternion.Slerp(Camera.main.transform.rotation, Quaternion.Euler(90,0,0), 0.1f);
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(0, 14.5f, 0), 0.1f);
		// Only position distance is tested; the rotation is snapped along with the position, and
		// clearing LerpCamera makes this block run once.
		if(Vector3.Distance(Camera.main.transform.position, new Vector3(0, 14.5f, 0)) < 0.1) {
			Camera.main.transform.rotation = Quaternion.Euler(90,0,0);
			Camera.main.transform.position = new Vector3(0, 14.5f, 0);
			LerpCamera = false;
			p1.SetActive(true);
			p2.SetActive(true);
			opponent.SetActive(true);
			player.SetActive(true);
			keeper1.SetActive(true);
			keeper2.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p1OBJ.transform.position = new Vector3(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().playerOBJ.transform.position.x, 2, GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().playerOBJ.transform.position.z + 0.2f);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().p2OBJ.transform.position = new Vector3(GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().opponentOBJ.transform.position.x, 2, GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().opponentOBJ.transform.position.z + 0.2f);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().rodykle2OBJ.transform.renderer.enabled = false;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().rodykle1OBJ.transform.renderer.enabled = false;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().ziedas1OBJ.renderer.enabled = false;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().ziedas2OBJ.renderer.enabled = false;
			opponent.GetComponent<OpponentMovement>().enabled = false;
			player.GetComponent<PlayerMovement>().enabled= true;
	    	opponent.GetComponent<PlayerTwo>().enabled = true;
	    	opponent.GetComponent<OpponentMovement>().enabled = false;
		    player.GetComponent<PlayerMovement>().enabled = false;
		    opponent.GetComponent<PlayerTwo>().enabled = false;
			GetComponent<SelectButton>().enabled = false;
			// Unlike initGame, both joysticks are activated with their components, along with
			// b2OBJ and js2OBJ.
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().joystick1OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().joystick2OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().joystick1OBJ.GetComponent<Player1Joystick>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().joystick2OBJ.GetComponent<Player2Joystick>().enabled = true;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().b2OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().js2OBJ.SetActive(true);
			GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().enabled = true;
			// The main menu, shrunk at click time, is deactivated only now; toggleHero and
			// perejimasOBJ then follow as in the other branch.
			mainMenu.SetActive(false);
			toggleHero();
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().perejimasOBJ.SetActive(true);
		}
	}
  }
  /// <summary>
  /// Calls clickS and downState through Tags; wasClicked records the press so leaving the button
  /// before release undoes the down state.
  /// </summary>
  void OnMouseDown() {
	GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().clickS();
	GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().downState(gameObject);
	wasClicked = true;
  }
  /// <summary>
  /// Dragging off a pressed button restores the up state; without a prior press nothing changes.
  /// </summary>
  void OnMouseExit() {
	if(wasClicked == true) {
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(gameObject);
		wasClicked = false;
	}
  }
  /// <summary>
  /// Sets keeperSpeed2 to 0.2 and opponent speed to 4, shows the player's hero pair for
  /// Tags.number1 and the opponent's pair for Tags.number2, and stores each choice's string in
  /// whichHero and whichHero1. A value outside 1 to 6 shows no pair and leaves the string
  /// unchanged.
  /// </summary>
  void toggleHero() {
  	GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().gameControllerOBJ.GetComponent<KeepersMove>().keeperSpeed2 = 0.2f;
  	GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().opponentOBJ.GetComponent<OpponentMovement>().speed = 4;
  	if(Tags.number1 == 1) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().h1.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().kh1.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero="ironpants@";
		} else if(Tags.number1 == 2) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().h2.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().kh2.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero="chickenpants@";
		} else if(Tags.number1 == 3) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().h3.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().kh3.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero="bananapants@";
		} else if(Tags.number1 == 4) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().kh4.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().h4.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero="cutiepants@";
		} else if(Tags.number1 == 5) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().h5.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().kh5.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero="discopants@";
		} else if(Tags.number1 == 6) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().h6.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().kh6.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero="exterminator@";
		}
		// All six opponent pairs are deactivated before one is activated below, so only the
		// current Tags.number2 pair stays on even if another was on before.
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh1.SetActive(false);
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh1.SetActive(false);
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh2.SetActive(false);
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh2.SetActive(false);	
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh3.SetActive(false);
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh3.SetActive(false);	
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh4.SetActive(false);
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh4.SetActive(false);	
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh5.SetActive(false);
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh5.SetActive(false);	
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh6.SetActive(false);
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh6.SetActive(false);	
		// In world-cup mode the opponent comes from Tags.step and always differs from the player's
		// pick: with step 2, player 3 meets opponent 2 and player 2 meets opponent 3.
		if(Tags.worldcup) {
			if(Tags.number1 > Tags.step) {
				Tags.number2 = Tags.step;
			} else {
				Tags.number2 = Tags.step + 1;
			}
		}
		// Outside world-cup mode Tags.number2 is used as already set, for example by
		// SelectHeroButton1.
		if(Tags.number2 == 1) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh1.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh1.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1="ironpants@";
		} else if(Tags.number2 == 2) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh2.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh2.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1="chickenpants@";
		} else if(Tags.number2 == 3) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh3.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh3.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1="bananapants@";
		} else if(Tags.number2 == 4) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh4.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh4.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1="cutiepants@";
		} else if(Tags.number2 == 5) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh5.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh5.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1="discopants@";
		} else if(Tags.number2 == 6) {
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().oh6.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().okh6.SetActive(true);
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().whichHero1="exterminator@";
		}
  }
  
  }
