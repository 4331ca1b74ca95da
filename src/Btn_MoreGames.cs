/*
 * Plays the click, logs the press and opens the Android store search that lists the publisher's
 * apps.
 */
using UnityEngine;

public class Btn_MoreGames : MonoBehaviour
{
    public void more()
    {
        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        Prime31.FlurryAnalytics.logEvent("btn_more_games");
        Application.OpenURL("market://search?q=pub:UAB Seltenix");
    }
}
