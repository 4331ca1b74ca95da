/*
 * Plays the click, logs the press, then opens the achievements screen if the player is signed in
 * to Play Game Services; otherwise it only starts sign-in, so the player must tap again.
 */
using UnityEngine;
using Prime31;

public class Btn_Achievements : MonoBehaviour
{
    public void achievements()
    {
        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        FlurryAnalytics.logEvent("Btn_achievements");

        if(PlayGameServices.isSignedIn())
        {
            PlayGameServices.showAchievements();
        }
        else
        {
            PlayGameServices.authenticate();
        }
    }
}
