/*
 * Shows a pause button as a GUITexture scaled to the screen's aspect and pauses on a touch
 * released inside it or on a mouse click. pauseGame calls turnOffStandard to stop gameplay
 * scripts, animations and controls, then sets changeCam. Later Updates ease the main camera to a
 * fixed view; when it arrives, showResume opens the pause menu and this component disables itself.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	
	private int size;
	private Vector2 position;
	
	/// <summary>
	/// Counts touches that began inside the button; a release there pauses only after at least one.
	/// </summary>
	private int counter = 0;
	private bool changeCam;
	private bool showResume;
	
	/// <summary>
	/// On 1920x1080, ar is about 1.778, so the scale is about 0.045 by 0.08: 86 by 86 pixels, a
	/// square.
	/// </summary>
	private float dydis;
	private float ar;
	
	void Start () {
		dydis = 0.08f;
		ar = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
		transform.localScale = new Vector3(dydis/ar, dydis, 0);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Touches are read only while the button texture is shown.
		if (transform.GetComponent<GUITexture>().enabled)
			if (Input.touchCount > 0)
				for (int i = 0; i < Input.touchCount; i++)
				{
					if (i >= Input.touchCount)
						i = 0;
					// Hit box: centred on half the longer side, as wide as long side × dydis, and
					// a band below the top edge short side × dydis / ar tall, each with a 30-pixel
					// margin. On 1920x1080 that is x in (853.2, 1066.8) and y above about 1001.4.
					if (Input.GetTouch(i).position.x > Mathf.Max(Screen.width, Screen.height) / 2 - Mathf.Max(Screen.width, Screen.height) * dydis / 2f - 30 
						&& Input.GetTouch(i).position.x < Mathf.Max(Screen.width, Screen.height) / 2 + Mathf.Max(Screen.width, Screen.height) * dydis / 2f + 30
						&& Input.GetTouch(i).position.y < Mathf.Min(Screen.width, Screen.height)
						&& Input.GetTouch(i).position.y >
						 Mathf.Min(Screen.width, Screen.height) - Mathf.Min(Screen.width, Screen.height) * dydis / ar - 30
						&& Input.GetTouch(i).phase == TouchPhase.Began)
					{
						counter++;
					}
						
					if (Input.GetTouch(i).position.x > Mathf.Max(Screen.width, Screen.height) / 2 - Mathf.Max(Screen.width, Screen.height) * dydis / 2f - 30 
						&& Input.GetTouch(i).position.x < Mathf.Max(Screen.width, Screen.height) / 2 + Mathf.Max(Screen.width, Screen.height) * dydis / 2f + 30
						&& Input.GetTouch(i).position.y < Mathf.Min(Screen.width, Screen.height)
						&& Input.GetTouch(i).position.y >
						Mathf.Min(Screen.width, Screen.height) - Mathf.Min(Screen.width, Screen.height) * dydis / ar - 30
						&& counter > 0 && (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
						)
					{
						counter = 0;
						
						// Hiding the texture first stops any later touch from pausing again.
						transform.GetComponent<GUITexture>().enabled = false;
						
						pauseGame();
					}
				}
		
		if (changeCam == true){
			
			// Moves 10% of the remaining way each frame toward (0, 12.5, -7.7) at a 65-degree
			// tilt, then snaps there once within 0.1.
			Camera.main.transform.rotation = Quaternion.Slerp(Camera.main.transform.rotation, Quaternion.Euler(65
				, 0, 0), 0.1f);
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(0, 12.5f, -7.7f), 0.1f);
			
			if (Vector3.Distance(Camera.main.transform.position, new Vector3(0, 12.5f, -7.7f)) < 0.1f){
				
				Camera.main.transform.rotation = Quaternion.Euler(65
				, 0, 0);
				Camera.main.transform.position = new Vector3(0, 12.5f, -7.7f);
				changeCam = false;
				showResume = true;
			}
		}
		
		if (showResume == true){
				Refs.Instance.PauseMenu.SetActive(true);
				
				Refs.Instance.MenuBackground.SetActive(true);
				// Plays the menu clip from its start (normalized time 0) on the default layer,
				// then turns this component off.
				Refs.Instance.MainMenu.GetComponent<Animator>().Play("MenuPauseAppear", -1, 0);
				showResume = false;
				changeCam = false;
				GetComponent<PauseScript>().enabled = false;
			}
	}
	
	void OnMouseUpAsButton(){
		// A missing "mute" key reads as 0, so this mutes the CB audio source; only the mouse path
		// does this.
		if (PlayerPrefs.GetInt("mute") <= 0){
		 	GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().mute = true;
		}
		
		transform.GetComponent<GUITexture>().enabled = false;
		
		 pauseGame();
	}
	
	/// <summary>
	/// Disables the animations, movement scripts, controls, ball script and timer so the scene
	/// freezes.
	/// </summary>
	void turnOffStandard(){
		
		Refs.Instance.KickBar.SetActive(false);
		
		Refs.Instance.opponentOBJ.transform.GetComponentInChildren<Animation>().enabled = false;
		Refs.Instance.playerOBJ.transform.GetComponentInChildren<Animation>().enabled = false;
		Refs.Instance.keeper1OBJ.transform.GetComponentInChildren<Animation>().enabled = false;
		Refs.Instance.keeper2OBJ.transform.GetComponentInChildren<Animation>().enabled = false;
		Refs.Instance.gameControllerOBJ.transform.GetComponent<KeepersMove>().enabled = false;
		Refs.Instance.opponentOBJ.transform.GetComponent<OpponentMovement>().enabled = false;
		Refs.Instance.playerOBJ.transform.GetComponent<PlayerMovement>().enabled = false;
		Refs.Instance.joystick1OBJ.SetActive(false);
		Refs.Instance.b1OBJ.SetActive(false);
		Refs.Instance.js1OBJ.SetActive(false);
		Refs.Instance.ballOBJ.transform.GetComponent<Ball>().enabled = false;
		// Velocities are cleared only when the ball is non-kinematic, which is the case while it
		// is not held by a character.
		if (!Refs.Instance.ballOBJ.GetComponent<Rigidbody>().isKinematic){
		Refs.Instance.ballOBJ.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Refs.Instance.ballOBJ.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		
		Refs.Instance.laikasOBJ.GetComponent<HandleTime>().enabled = false;
	}
	
	void pauseGame(){
		Sounds.manager.GetComponent<Sounds>().StopAllSounds();
		Sounds.manager.GetComponent<Sounds>().PlayOncePitch(GetComponent<AudioSource>());
		// With the second player's joystick active, that player's controls and PlayerTwo are
		// turned off as well.
		if (Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled == true){
			turnOffStandard();
			Refs.Instance.joystick2OBJ.SetActive(false);
			Refs.Instance.b2OBJ.SetActive(false);
			Refs.Instance.js2OBJ.SetActive(false);
			Refs.Instance.opponentOBJ.transform.GetComponent<PlayerTwo>().enabled = false;
			changeCam = true;
		}
		else{
			turnOffStandard();
			changeCam = true;
		}
	}
}
