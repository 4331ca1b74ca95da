/*
 * Shows a countdown from 3 on its TextMesh while match time remains or overtime is on, then
 * resumes play and deactivates itself. When it reaches zero in normal time it restarts the ball.
 * In overtime it instead re-enables movement, the keepers, joystick 1, the markers and the pause
 * button.
 */
using UnityEngine;

public class perejimas : MonoBehaviour {
	
	public float laikas = 3f;
	
	void Start () {
		Refs.Instance.p1OBJ.transform.position = new Vector3(Refs.Instance.playerOBJ.transform.position.x,2.2f,Refs.Instance.playerOBJ.transform.position.z + 0.2f);
		Refs.Instance.p2OBJ.transform.position = new Vector3(Refs.Instance.opponentOBJ.transform.position.x,2.2f,Refs.Instance.opponentOBJ.transform.position.z + 0.2f);
	}
	
	void Update () {
		if (Mathf.Round(Refs.Instance.laikasOBJ.GetComponent<HandleTime>().laikas) > 0 || Tags.overtime == true) {
			
			// laikas equals 3 only before the first decrement, so both joysticks are disabled once
			// per countdown.
			if (laikas == 3) {
				
				Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = false;
				Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled = false;
			}
					
			laikas -= Time.deltaTime;
			GetComponent<TextMesh>().text = Mathf.Round(laikas).ToString();
			// Mathf.Round rounds halves to even, so a value of 0.5 already ends the countdown,
			// about 2.5 s after it starts.
			if (Mathf.Round(laikas) <= 0) {
				
				GetComponent<TextMesh>().text = Mathf.Round(laikas).ToString();
				
				// Reset before deactivation so the next activation runs a full countdown.
				laikas = 3;
				
				if (Tags.overtime == false) {
					Sounds.manager.GetComponent<Sounds>().ResumeAllSounds();
					
					Refs.Instance.ballOBJ.GetComponent<Ball>().Restart();
					
					// Motion is zeroed only when physics drives the ball.
					if (Refs.Instance.ballOBJ.GetComponent<Rigidbody>().isKinematic == false) {
						Refs.Instance.ballOBJ.GetComponent<Rigidbody>().velocity = Vector3.zero;
						Refs.Instance.ballOBJ.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
					}
				} else {
					Refs.Instance.KickBar.transform.GetChild(0).GetChild(1).GetComponent<blinkKickBar>().enabled = true;
					
					Refs.Instance.gameControllerOBJ.transform.GetComponent<KeepersMove>().enabled = true;
					Refs.Instance.opponentOBJ.transform.GetComponent<OpponentMovement>().enabled = true;
					Refs.Instance.playerOBJ.transform.GetComponent<PlayerMovement>().enabled = true;
					Refs.Instance.ballOBJ.transform.GetComponent<Ball>().enabled = true;
				
					Refs.Instance.joystick1OBJ.SetActive(true);
					Refs.Instance.joystick1OBJ.GetComponent<Player1Joystick>().enabled = true;
					
					Refs.Instance.p1OBJ.SetActive(true);
					Refs.Instance.p2OBJ.SetActive(false);
					
					Refs.Instance.b1OBJ.SetActive(true);
					Refs.Instance.js1OBJ.SetActive(true);
					
					Refs.Instance.pauseBtnOBJ.SetActive(true);
					Refs.Instance.pauseBtnOBJ.GetComponent<PauseScript>().enabled = true;
					Refs.Instance.pauseBtnOBJ.GetComponent<GUITexture>().enabled = true;
					
					Sounds.manager.GetComponent<Sounds>().ResumeAllSounds();
				}
				
				// A missing mute key reads as 0, so the clip plays.
				if (PlayerPrefs.GetInt("mute") <= 0)
					AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, Vector3.zero, GetComponent<AudioSource>().volume);
				
				gameObject.SetActive(false);
			}
		}
	}
}
