/*
 * Logs the press and opens this game's store details page for rating.
 */
using UnityEngine;

public class btn_rate : MonoBehaviour
{
    public void rate()
    {
        Prime31.FlurryAnalytics.logEvent("btn_rate", false);
        Application.OpenURL("market://details?id=seltenix.footballblitz");
    }
}
