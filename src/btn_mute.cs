/*
 * Keeps the mute setting in the "mute" PlayerPrefs key, where 0 or below means sound on. On start
 * and after each toggle, updateButton picks the sprite from that key and plays the CB-tagged
 * source when sound is on. toggleMute flips the key and then mutes or unmutes every AudioSource it
 * finds.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class btn_mute : MonoBehaviour
{
    public Sprite muteOn;
    public Sprite muteOff;

    void Start()
    {
        updateButton();
    }

    void updateButton()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts unmuted and
        // the CB source is played.
        if( PlayerPrefs.GetInt("mute") <= 0 )
        {
            GetComponent<Image>().sprite = muteOff;
            GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<Image>().sprite = muteOn;
        }
    }

    void StopAllAudio()
    {
        PlayerPrefs.SetInt("mute", 1);
        PlayerPrefs.Save();
        // FindObjectsOfType only returns sources on active objects, so sources on inactive objects
        // keep their previous mute flag.
        AudioSource [] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach(AudioSource audioS in allAudioSources)
        {
            audioS.mute = true;
        }
    }
    void UnmuteAllAudio()
    {
        PlayerPrefs.SetInt("mute", 0);
        PlayerPrefs.Save();
        AudioSource [] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

        foreach(AudioSource audioS in allAudioSources)
        {
            // Sources whose clip is named minia are started again if they are stopped, not only
            // unmuted. Every source then has mute cleared.
            if(audioS.clip.name == "minia")
            {
                if(audioS.isPlaying)
                {
                    audioS.mute = false;
                }
                else
                {
                    audioS.Play();
                }
            }
            audioS.mute = false;
        }
    }

    public void toggleMute()
    {
        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);

        // The key is read before it is written, so 0 or below switches to muted and any positive
        // value switches back to sound on.
        if( PlayerPrefs.GetInt("mute") <= 0 )
        {
            Prime31.FlurryAnalytics.logEvent("Mute ON", false);
            PlayerPrefs.SetInt("mute", 1);
            StopAllAudio();
        }
        else
        {
            Prime31.FlurryAnalytics.logEvent("Mute OFF", false);
            PlayerPrefs.SetInt("mute", 0);
            UnmuteAllAudio();
        }

        PlayerPrefs.Save();
        updateButton();
    }

}
