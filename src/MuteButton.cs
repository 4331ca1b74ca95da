/*
 * Mute toggle that saves the setting in PlayerPrefs under "mute" and mirrors it in Tags.muteStatus
 * and in the button texture. Start restores the saved state, and each release flips it by muting
 * or unmuting every AudioSource in the scene.
 */
using UnityEngine;

public class MuteButton : MonoBehaviour {
	public Texture nomute;
	public Texture mute;
	bool wasClicked;
	// Use this for initialization
	void Start () {
		// A saved 1 means muted; 0, any other value or no saved key all count as unmuted and start
		// the audio source tagged CB.
		if(PlayerPrefs.HasKey("mute")) {
			if(PlayerPrefs.GetInt("mute") == 0) { //mute off
				renderer.material.mainTexture = nomute;
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().muteStatus = false;
				GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().Play();
			} else if(PlayerPrefs.GetInt("mute") == 1) {
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().muteStatus = true;
				renderer.material.mainTexture = mute;
			} else {
				GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().Play();
				renderer.material.mainTexture = nomute;
				GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().muteStatus = false;
			}
		} else {
			GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().Play();
			renderer.material.mainTexture = nomute;
			GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().muteStatus = false;
		}
	}
	
	void OnMouseUpAsButton() {
		wasClicked = false;
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(this.gameObject);
		transform.localPosition = new Vector3(1.85f, -1.36f, 0.0f);
		// The current texture, not Tags.muteStatus, decides which way the toggle goes, so the two
		// textures must stay different.
		if(this.renderer.material.mainTexture == nomute) {
			StopAllAudio();
			this.renderer.material.mainTexture = mute;
		} else {
			UnmuteAllAudio();
			this.renderer.material.mainTexture = nomute;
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
	void StopAllAudio() {
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().muteStatus = true;
		PlayerPrefs.SetInt("mute", 1);
		PlayerPrefs.Save();
		// FindObjectsOfType returns only sources that are present and active now; sources added
		// later are not muted by this loop.
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources) {
			audioS.mute = true;
		}
	}
	void UnmuteAllAudio() {
		GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().muteStatus = false;
		PlayerPrefs.SetInt("mute", 0);
		PlayerPrefs.Save();
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources) {
			// A source whose clip is named minia is started if it isn't playing, so it resumes
			// even if it was never started; every other source is only unmuted.
			if(audioS.clip.name == "minia") {
				if (audioS.isPlaying) {
					audioS.mute = false;
				} else {
					audioS.Play();
				}
			}
			audioS.mute = false;
		}
	}
}
