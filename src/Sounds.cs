/*
 * Plays the game's sounds and holds them over a pause. manager is this object, set in Awake; its
 * first AudioSource is the click. Nothing is played while the "mute" pref is above 0.
 * StopAllSounds pauses every playing source and ResumeAllSounds resumes those; ResumeMiniaSound
 * starts the crowd again (the source whose clip is "minia").
 */
using UnityEngine;
using System.Collections.Generic;

public class Sounds : MonoBehaviour {

	public static GameObject manager;

	private List<AudioSource> paused = new List<AudioSource>();

	void Awake () {
		manager = gameObject;
	}

	bool muted () {
		return PlayerPrefs.GetInt("mute") > 0;
	}

	public void PlayOnce (AudioSource source) {
		if (!muted()) {
			source.pitch = 1f;
			source.Play();
		}
	}

	// A small random pitch keeps repeated kicks and tackles from sounding the same.
	public void PlayOncePitch (AudioSource source) {
		if (!muted()) {
			source.pitch = Random.Range(0.9f, 1.1f);
			source.Play();
		}
	}

	public void StopAllSounds () {
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources) {
			if (audioS.isPlaying) {
				audioS.Pause();
				paused.Add(audioS);
			}
		}
	}

	public void ResumeAllSounds () {
		foreach (AudioSource audioS in paused) {
			if (audioS != null && !muted()) {
				audioS.UnPause();
			}
		}
		paused.Clear();
	}

	public void ResumeMiniaSound () {
		AudioSource[] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource audioS in allAudioSources) {
			if (audioS.clip != null && audioS.clip.name == "minia" && !audioS.isPlaying && !muted()) {
				audioS.Play();
			}
		}
	}
}
