/*
 * Plays the click, logs the press, then opens the leaderboards if the player is signed in to Play
 * Game Services; otherwise it only starts sign-in, so the player must tap again.
 */
using UnityEngine;
using Prime31;

public class Btn_Leaderboard : MonoBehaviour
{
    public void leaderboard()
    {
       
        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        FlurryAnalytics.logEvent("btn_leaderboard");

        if(PlayGameServices.isSignedIn())
        {
            PlayGameServices.showLeaderboards();
        }
        else
        {
            PlayGameServices.authenticate();
        }
    }
}
