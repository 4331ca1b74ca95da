/*
 * Leaves the match. It resets the hero picks, logs a QUIT event with the current score and time,
 * plays the click, shows an interstitial, restores sound and reloads scene index 0.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


public class btn_quit : MonoBehaviour
{

    public void quit()
    {
        // The defaults keep the two multiple-hero picks different (0 and 1), which the toggle
        // buttons rely on.
        Refs.selectHero1 = 0;
        Refs.selectMultipleHero1 = 0;
        Refs.selectMultipleHero2 = 1;

        Dictionary<string, string> dict = new Dictionary<string, string>();


        // The score is sent as score1:score2, for example "2:1". The time is laikas turned into a
        // string by concatenating it with an empty string.
        dict.Add("Score", GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score1 + ":" + GameObject.FindGameObjectWithTag("ScoreHandle").GetComponent<HandleScore>().score2);
        dict.Add("Time", "" + GameObject.FindGameObjectWithTag("Laikas").GetComponent<HandleTime>().laikas);

        Prime31.FlurryAnalytics.logEvent("QUIT", dict, false);

        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);

        AdsManager.showInterstitial();
        Sounds.manager.GetComponent<Sounds>().ResumeAllSounds();
        GameObject.FindGameObjectWithTag("CB").GetComponent<AudioSource>().mute = false;
        SceneManager.LoadScene(0);
    }
}
