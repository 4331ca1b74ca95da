/*
 * Plays the click, logs the press and opens the YouTube channel page through the system URL
 * handler.
 */
using UnityEngine;
using Prime31;

public class Btn_Youtube : MonoBehaviour
{
    public void you()
    {
        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        FlurryAnalytics.logEvent("btn_youtube", false);
        Application.OpenURL("https://www.youtube.com/user/melnotro");
    }
}
